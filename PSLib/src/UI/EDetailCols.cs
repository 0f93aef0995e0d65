namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// Columns of the state details grid, in the order the grid builds them.
  /// </summary>
  public enum EDetailCols
  {
    ColTimeIndicator = 0,
    ColLabels = 1,
    ColValueUnit = 2,
    ColAdd = 3
  }
}
