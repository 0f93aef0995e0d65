namespace Obsaro.F6.Model
{
    /// <summary>
    /// Axis scales of a time characteristic plot, in the order of the F6 scale modes.
    /// </summary>
    public enum EPlotScale
    {
        LogLog = 0,
        LinLin = 1,
        LinLog = 2,
        LogLin = 3
    }
}
