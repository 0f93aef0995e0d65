namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can call the Admin form to display
    /// </summary>
    public enum EBelravelTabs
    {
        /// <summary>
        /// Members take implicit values from zero in this order, so reordering changes any stored
        /// or compared numeric value.
        /// </summary>
        BelravelWorkOrders,
        BelravelAssets,
        BelravelAspen,
        BelravelLogs,
        BelravelDiscrepancies,
    }
}
