using System;

namespace Obsaro.Util
{
  /// <summary>
  /// The parts of a plot that ImageHelper.GetPlotImageForReport draws, as bit flags.
  /// </summary>
  [Flags]
  public enum PlotSummaryStyle
  {
    PlotArea = 1,
    Legend = 2
  }
}
