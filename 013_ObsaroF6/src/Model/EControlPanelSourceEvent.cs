namespace Obsaro.F6.Model
{
    public enum EControlPanelSourceEvent
    {
        Not = 0
    }
}
