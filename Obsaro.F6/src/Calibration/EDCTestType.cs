namespace Obsaro.F6.Calibration
{
    public enum EDCTestType
    {
        _12p5V = 0,
        _5V = 1,
        _p5V = 2,
        _25ma = 3,
        _10ma = 4,
        _1ma = 5
    }
}
