namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the variant part of the multi-variant tab control when a test plan is active.
    /// </summary>
    public enum ETestPlanTabs
    {
          /// <summary>
          /// Results here is a separate member from EResultsTabs.Tabulation and its peers, and the
          /// two types do not convert.
          /// </summary>
          TestSteps
        , Autorun
        , Results
        , Plot
    }
}
