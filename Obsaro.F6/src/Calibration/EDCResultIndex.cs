namespace Obsaro.F6.Calibration
{
    public enum EDCResultIndex
    {
        V12P5_AsFound = 0,
        V5_AsFound = 1,
        VPt5_AsFound = 2,
        _25mA_AsFound = 3,
        _10mA_AsFound = 4,
        _1mA_AsFound = 5
    }
}
