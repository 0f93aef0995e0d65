namespace Obsaro.F6.Model
{
    public enum EPmuComms
    {
        Serial = 0,
        Lan = 1
    }
}
