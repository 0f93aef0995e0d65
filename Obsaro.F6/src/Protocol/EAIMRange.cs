namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Input ranges of the analog input measurement.
    /// </summary>
    public enum EAIMRange
    {
        /// <summary>
        /// Numbered from 0 as the range index, from lowest to highest input range.
        /// </summary>
        MV250 = 0,
        V2dot5 = 1,
        V25 = 2,
        V250 = 3
    }
}
