namespace Obsaro.F6.Model
{
    public enum EPolarizingType
    {
        PhAVoltage_Derived = 0,
        Separate1PhInputSource = 1,
        NONE = 2,
        VOLTAGE = 3,
        Current = 4
    }
}
