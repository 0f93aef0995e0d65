namespace Obsaro.F6.Model
{
    public enum E61850Validity
    {
        Good = 0,
        Questionable = 1,
        Held = 2,
        Invalid = 3
    }
}
