namespace Obsaro.F6.Model
{
    /// <summary>
    /// Voltage orientation.
    /// </summary>
    public enum EVoltOrientation : int
    {
        /// <summary>
        /// Voltages are line to neutral.
        /// </summary>
        LineNeutral = 0,
        /// <summary>
        /// Voltages are line to line.
        /// </summary>
        LineLine = 1
    } // enum EVoltOrientation
}
