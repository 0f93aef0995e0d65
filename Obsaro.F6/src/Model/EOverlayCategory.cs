namespace Obsaro.F6.Model
{
    public enum EOverlayCategory
    {
        None = 0,
        IDiff = 1,
        VDiff = 2,
        ToCPlot = 3,
        ToVPlot = 4,
        TPhPlot = 5,
        TFrPlot = 6,
        Impedance = 7
    }
}
