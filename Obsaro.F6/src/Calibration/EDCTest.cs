namespace Obsaro.F6.Calibration
{
    public enum EDCTest
    {
        DC12p5V = 0x40,
        DC5V = 0x44,
        DCp5V = 0x48,
        DC25ma = 0x4C,
        DC10ma = 0x50,
        DC1ma = 0x54
    }
}
