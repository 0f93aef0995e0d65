namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// A list of innr tab captions that can appear on a variant part of a multi-variant tab control on all tabs when an F6 test plan, test set, test, or test has been selected.
    /// </summary>
    public enum ECommonInnerTabs
    {
          /// <summary>
          /// These captions are shared across tab sets, so renaming a member changes every screen
          /// that uses it.
          /// </summary>
          Overview
        , States
        , TestPoints
        , Sources
        , Worksheet
        , Inputs
        , Timers
        , Outputs
        , Notes
        , Recording
        , Results
        , RecordedSignals
        , Battery
    }
}
