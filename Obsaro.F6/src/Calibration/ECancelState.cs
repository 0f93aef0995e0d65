namespace Obsaro.F6.Calibration
{
    public enum ECancelState
    {
        Continue = 0,
        Stop = 1,
        Abort = 2
    }
}
