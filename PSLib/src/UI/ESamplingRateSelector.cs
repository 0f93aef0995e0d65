namespace Obsaro.PSLib.UI
{
    /*****************************************************************
     * PUBLIC API                                                    *
     *****************************************************************/

    /// <summary>
    /// Information from a plot forwarded to its controlling form.
    /// </summary>
    public interface IF6tTestPointsPlotListener
    {
        /// <summary>
        /// The coordinates are doubles in plot units, not the integer pixel positions held by
        /// TwoPoints.
        /// </summary>
        void HandlePlotDoubleClick(double dX, double dY);
    }

    /// <summary>
    /// Local data transfer structure for a point on the plot
    /// </summary>
    internal struct TwoPoints
    {
        /// <summary>
        /// This is a value type, so copies are independent and changing one point does not change
        /// the source.
        /// </summary>
        public System.Drawing.Point P1;
        public System.Drawing.Point P2;
    }
}
