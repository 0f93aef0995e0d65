namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the variant part of the multi-variant tab control when the the Simulation tab is active.
    /// </summary>
    public enum ESSimTabs
    {
          /// <summary>
          /// StateSummary is the zero default for this tab set.
          /// </summary>
          StateSummary
        , Details
        , PSM
        , Plots
    }
}
