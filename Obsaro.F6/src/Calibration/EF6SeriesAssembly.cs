namespace Obsaro.F6.Calibration
{
    public enum EF6SeriesAssembly
    {
        CPU = 0,
        AIM = 1,
        IAmp1 = 2,
        IAmp2 = 3,
        IAmp3 = 4,
        VIAmp1 = 5,
        VIAmp2 = 6,
        VIAmp3 = 7,
        Analog = 8,
        Logic = 9,
        PowerSupply = 10,
        DC = 11
    }
}
