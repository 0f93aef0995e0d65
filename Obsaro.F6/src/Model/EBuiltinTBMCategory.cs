namespace Obsaro.F6.Model
{
    public enum EBuiltinTBMCategory
    {
        Unknown = 0,
        PtCt = 1,
        Battery = 2,
        Functional = 3,
        Calibration = 4,
        Communications = 5,
        Manual = 6,
        Inherit = 7
    }
}
