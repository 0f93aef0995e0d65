namespace Obsaro.F6.Calibration
{
    public enum ERebootMethod
    {
        Protocol = 0,
        Manual = 1,
        Refresh = 2
    }
}
