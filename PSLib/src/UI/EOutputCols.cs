namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// Columns of the state details' outputs grid, in the order the grid builds them; ColLabels is its header row.
  /// </summary>
  public enum EOutputCols
  {
    ColTimeIndicator = 0,
    ColChannelID = 1,
    ColOutputLabel = 2,
    ColEnable = 3,
    ColPriorState = 4,
    ColValue = 5,
    ColNextState = 6,
    ColLabels = 2
  }
}
