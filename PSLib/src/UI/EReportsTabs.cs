namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the variant part of the multi-variant tab control when the Reports tab is active.
    /// </summary>
    public enum EReportsTabs
    {
          /// <summary>
          /// Selector is the zero value, so an unset field selects it.
          /// </summary>
          Selector
        , TestDetails
        , Styling
        , Overview
    }
}
