namespace Obsaro.F6.Model
{
    /// <summary>
    /// Specifies the time units used in the playback test.
    /// </summary>
    public enum	ETimeUnits : int
    {
        /// <summary>
        /// Unspecified time units.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Seconds time units.
        /// </summary>
        Seconds = 1,
        /// <summary>
        /// Milliseconds.
        /// </summary>
        MilliSeconds = 2,
        /// <summary>
        /// Cycles.
        /// </summary>
        Cycles = 3
    } // enum ETimeUnits
}
