namespace Obsaro.F6.Calibration
{
    public enum ECellOptions
    {
        Normal = 0,
        Bold = 1
    }
}
