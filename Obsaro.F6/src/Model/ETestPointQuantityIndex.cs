namespace Obsaro.F6.Model
{
    /// <summary>
    /// The test plan wizard builds its fundamental tests with as many voltage sources as this
    /// value (three, one a phase), so that the currents begin at EProtestDefaultTests.Current.
    /// </summary>
    public enum ETestPointQuantityIndex
    {
        Fundamental = 3
    }
}
