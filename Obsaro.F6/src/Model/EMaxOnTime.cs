namespace Obsaro.F6.Model
{
    public enum EMaxOnTime
    {
        Time = 0,
        Multiplier = 1,
        MaxOnIsPercentOfTotalOnTime = 2,
        MaxOnIsAbsolute = 3,
        Fixed = 4,
        Value = 5,
        Relative = 6
    }
}
