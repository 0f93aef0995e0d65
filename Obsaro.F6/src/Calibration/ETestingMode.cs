namespace Obsaro.F6.Calibration
{
    public enum ETestingMode
    {
        AsFound = 0,
        AsCalibrated = 1
    }
}
