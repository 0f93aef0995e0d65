namespace Obsaro.F6.Model
{
    public enum EMultiPointValue
    {
        Fixed = 0,
        PercentOfExpected = 1,
        PercentageTap = 2
    }
}
