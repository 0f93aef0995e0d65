namespace Obsaro.F6.Calibration
{
    public enum ERangeDirection
    {
        up = 0,
        down = 1,
        UP = 2
    }
}
