namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// A list of innr tab captions that can appear on a variant part of a multi-variant tab control on the test specific tabs for an
    /// F6 test when an F6 test plan, test set, or test has been selected.
    /// </summary>
    public enum EF6TestTabs
    {
          /// <summary>
          /// Configuration comes first, so it is the zero value and the default inner tab for an F6
          /// test.
          /// </summary>
          Configuration
        // ... F6 test specific inner tabs
        , TestElements
        , FaultCalcs
        , TimingTriggers
    }
}
