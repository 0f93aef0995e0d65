namespace Obsaro.F6.Calibration
{
    public enum ECalibrationTestType
    {
        AIM = 0,
        Amplifier = 1,
        Battery = 2,
        DCMeter = 3,
        Frequency = 4,
        LogicInput = 5,
        LogicOutput = 6,
        LogicTiming = 7
    }
}
