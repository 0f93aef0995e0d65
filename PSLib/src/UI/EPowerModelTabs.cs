namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the variant part of the multi-variant tab control when the the power model tab is active.
    /// </summary>
    public enum EPowerModelTabs
    {
          /// <summary>
          /// Only two members exist, so any value above one is outside the enum.
          /// </summary>
          Overview
        , Plots
    }
}
