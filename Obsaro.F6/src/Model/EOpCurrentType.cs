namespace Obsaro.F6.Model
{
    public enum EOpCurrentType
    {
        Derived = 0,
        Separate1PhInputSource = 1,
        POSITIVE = 2,
        NEGATIVE = 3,
        Current = 4
    }
}
