namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Element code of a V/F element row.
    /// </summary>
    public enum VoltageOverFrequencyElement
    {
        VF1 = 0,
        VF2 = 1,
        VF3 = 2,
        VF4 = 3
    }
}
