namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// The kind of a plot region. Bars is the name the bar-chart callers ask for; it is the same
    /// region as Bar.
    /// </summary>
    public enum ERegion
    {
        Analog,
        Digital,
        DigitalThickThin,
        State,
        AnalogXY,
        Bar,
        Bars = Bar,
        Errors
    }
}
