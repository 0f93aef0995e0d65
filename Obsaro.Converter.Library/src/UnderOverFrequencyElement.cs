namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Element code of an under/over-frequency element row.
    /// </summary>
    public enum UnderOverFrequencyElement
    {
        UnderFrequency1 = 0,
        UnderFrequency2 = 1,
        UnderFrequency3 = 2,
        UnderFrequency4 = 3,
        OverFrequency1 = 4,
        OverFrequency2 = 5,
        OverFrequency3 = 6,
        OverFrequency4 = 7
    }
}
