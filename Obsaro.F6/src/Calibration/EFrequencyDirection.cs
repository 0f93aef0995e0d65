namespace Obsaro.F6.Calibration
{
    public enum EFrequencyDirection
    {
        down = 0,
        up = 1,
        UP = 2
    }
}
