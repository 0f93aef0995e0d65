namespace Obsaro.F6.Model
{
    public enum EAnalogRange
    {
        Undefined = 0,
        MV250 = 1,
        V2dot5 = 2,
        V25 = 3,
        V250 = 4,
        Unknown = 5,
        EightyVolts = 6
    }
}
