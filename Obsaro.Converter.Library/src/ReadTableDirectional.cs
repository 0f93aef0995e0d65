namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Column indexes of a directional definition row.
    /// </summary>
    public enum ReadTableDirectional
    {
        MTA = 0,
        Tolerance = 1,
        OperatingTime = 2,
        MTAFormula = 3,
        ToleranceFormula = 4,
        OpertingTimeFormula = 5,
        FaultIndex = 6,
        OperatingCurrent = 7,
        PolarizingQuantity = 8
    }
}
