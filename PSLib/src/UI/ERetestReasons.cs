namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of the types of reasons this particular test is being retested in the retest planner. These are ordered from
    /// least important to most important.
    /// </summary>
    public enum ERetestReasons
    {
          /// <summary>
          /// Order runs from least to most important, so a greater value means a stronger reason
          /// and None is the weakest.
          /// </summary>
          None
        , Hint
        , BattCap
        , TimeInterval
        , IncompleteTest
    }
}
