namespace Obsaro.F6.Calibration
{
    public enum EAmpType
    {
        I = 0,
        IV = 1
    }
}
