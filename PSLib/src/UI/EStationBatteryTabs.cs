namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the variant part of the multi-variant tab control when station battery is the active tab.
    /// </summary>
    public enum EStationBatteryTabs
    {
          /// <summary>
          /// The print members follow the screen members, so each print tab sits two places after
          /// its screen tab.
          /// </summary>
          Overview
        , Inspection
        , PrintOverview
        , PrintInspection
    }
}
