namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Pin index of an F6Test analog source: two banks of six (voltages, then currents); indexes
    /// from 12 on are sampled-value sources.
    /// </summary>
    public enum ESourceIndex
    {
        VA = 0,
        VB = 1,
        VC = 2,
        IA = 3,
        IB = 4,
        IC = 5,
        VN = 6,
        VX = 7,
        VG = 8,
        IN = 9,
        IX = 10,
        IG = 11
    }
}
