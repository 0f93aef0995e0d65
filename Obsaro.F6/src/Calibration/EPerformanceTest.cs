namespace Obsaro.F6.Calibration
{
    public enum EPerformanceTest
    {
        LogicIn = 0,
        LogicOut = 1,
        BatteryVoltage = 2,
        LogicTiming = 3
    }
}
