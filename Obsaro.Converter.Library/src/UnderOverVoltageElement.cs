namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Element code of an under/over-voltage element row.
    /// </summary>
    public enum UnderOverVoltageElement
    {
        UnderVoltage1 = 0,
        UnderVoltage2 = 1,
        UnderVoltage3 = 2,
        UnderVoltage4 = 3,
        OverVoltage1 = 4,
        OverVoltage2 = 5,
        OverVoltage3 = 6,
        OverVoltage4 = 7
    }
}
