namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Fault index of an element row.
    /// </summary>
    public enum ElementFaultType
    {
        FaultPhN = 0,
        FaultPhPhorPh3 = 1,
        Fault3I0 = 2,
        Fault3I2 = 3
    }
}
