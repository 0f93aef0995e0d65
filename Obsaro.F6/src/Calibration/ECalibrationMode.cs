namespace Obsaro.F6.Calibration
{
    public enum ECalibrationMode
    {
        Testing = 0
    }
}
