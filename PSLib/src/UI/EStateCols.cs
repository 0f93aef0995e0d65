namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// Rows of the state details grid (the transition's rows share row 4 with its label).
  /// </summary>
  public enum EStateCols
  {
    Duration = 2,
    LRTime = 3,
    Transition = 4,
    Trigger = 4,
    Event = 5,
    TransTo = 6,
    Delay = 7
  }
}
