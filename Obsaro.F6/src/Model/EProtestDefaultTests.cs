namespace Obsaro.F6.Model
{
    /// <summary>
    /// Where a quantity's sources begin in a default ProTesT macro test: three voltages at 0 to 2,
    /// then the currents, so Current is the index of the first current source.
    /// </summary>
    public enum EProtestDefaultTests
    {
        Current = 3
    }
}
