namespace Obsaro.F6.Model
{
    public enum EPSPostState
    {
        Pre = -8,
        Fault = -4
    }
}
