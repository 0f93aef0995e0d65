namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// Columns of the state details' sources grid, in the order the grid builds them; ColLabels and ColHeaders are its two header rows.
  /// </summary>
  public enum ESrcCols
  {
    ColTimeIndicator = 0,
    ColName = 1,
    ColNumber = 2,
    ColPlotColor = 3,
    ColSelect = 4,
    ColDCOnly = 5,
    ColLabel = 6,
    ColAmplitude = 7,
    ColPhase = 8,
    ColFrequencyAll = 9,
    ColFrequency = 10,
    ColLabels = 2,
    ColHeaders = 3
  }
}
