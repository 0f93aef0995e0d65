namespace Obsaro.F6.Calibration
{
    public enum EMeasureOption
    {
        Current = 0,
        Voltage = 1,
        HIGH_VOLTAGE_MEASUREMENT = 2
    }
}
