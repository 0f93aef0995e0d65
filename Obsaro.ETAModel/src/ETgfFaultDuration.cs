namespace Obsaro.ETAModel
{
    /// <summary>
    /// Possible fault durations
    /// </summary>
    public enum ETgfFaultDuration
    {
        /// <summary>
        /// Permanent fault duration
        /// </summary>
        Permanent = 0,
        ClearByAllGS = 0,

        /// <summary>
        /// Transient fault dureation
        /// </summary>
        Transient = 1,
        DropOFF = 1
    }
}
