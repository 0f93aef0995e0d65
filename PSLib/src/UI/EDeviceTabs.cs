namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the variant part of the multi-variant tab control when the the device tab is active.
    /// </summary>
    public enum EDeviceTabs
    {
          /// <summary>
          /// Implicit values start at zero with TestPlans, which is also the default for an unset
          /// field.
          /// </summary>
          TestPlans
        , Settings
        , RelayFunctions
        , Nameplate
        , DevParameters
        , BattParameters
        , Attachments
        , Rce
    }
}
