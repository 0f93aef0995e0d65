namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of the main tabs.
    /// </summary>
    public enum EPSMainTabs
    {
          /// <summary>
          /// Values follow declaration order, so inserting a member shifts every later tab's
          /// numeric value.
          /// </summary>
          Device
        , TestPlan
        , Details
        , Results
        , Functions
        , Reports
        , Tools
        , Admin
        , BelravelAdmin
        , StandaloneControlPanel
        // the control panel tab of the main window (the name its panels select it by)
        , ManualControlPanel
    }
}
