namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Column indexes of a function-level differential characteristic point row; Ibias, the slope
    /// and the three formulas follow IdiffIs.
    /// </summary>
    public enum DiffCharTableDataFuncPoints
    {
        IdiffIs = 1
    }
}
