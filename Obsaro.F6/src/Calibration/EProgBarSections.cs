namespace Obsaro.F6.Calibration
{
    public enum EProgBarSections
    {
        eVoltageCal = 0
    }
}
