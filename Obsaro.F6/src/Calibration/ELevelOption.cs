namespace Obsaro.F6.Calibration
{
    public enum ELevelOption
    {
        Hi = 0,
        Low = 1
    }
}
