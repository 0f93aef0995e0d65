namespace Obsaro.F6.Model
{
    public enum ECharacteristic
    {
        Overcurrent = 0,
        OverVoltage = 1,
        UnderVoltage = 2,
        OverFrequency = 3,
        UnderFrequency = 4,
        VperHz = 5,
        Differential = 6,
        Harmonic = 7,
        Percentage = 8,
        TimeDial = 9,
        Ramp = 10,
        TOC_Type = 11,
        Constant = 12,
        IInverse = 13,
        FOverfreqency = 14,
        FUnderfrequency = 15,
        VUndervoltage = 16,
        VOvervoltage = 17,
        VFDirectional = 18,
        TableBased = 19,
        Relay = 20
    }
}
