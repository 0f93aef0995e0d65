namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// Columns of the state details' timers grid, in the order the grid builds them; ColLabels is its header row.
  /// </summary>
  public enum ETimerCols
  {
    ColTimeIndicator = 0,
    ColName = 1,
    ColDescription = 2,
    ColDelete = 3,
    ColLabels = 2
  }
}
