namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Fault index of a distance zone row (PhN = 0, Ph-Ph = 1, 3Ph = 2).
    /// </summary>
    public enum ZoneFault
    {
        FaultPhN = 0,
        FaultPhPh = 1,
        Fault3Ph = 2
    }
}
