namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the variant part of the multi-variant tab control when the the preferences tab is active.
    /// </summary>
    public enum EPreferenceTabs
    {
          /// <summary>
          /// Declaration order sets the numeric values, so new preference tabs go at the end.
          /// </summary>
          Units
        , Plotting
        , General
        , PWeb
        , Compliance
        , Firmware
    }
}
