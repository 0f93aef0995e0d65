namespace Obsaro.Plotting.Preferences
{
    /// <summary>
    /// The plot settings a preferences change can name, so listeners rebuild only what changed.
    /// </summary>
    public enum EPreferenceItemPlot
    {
        AnalogSignalThickness,
        LineThickness,
        NumberOfCursors,
        NumberFormat,
        ColorScheme,
        PlotBackColor,
        PlotGridColor,
        PlotGridLines,
        ShowGrid,
        ShowPlotGridLines,
        PlotTraceColor,
        YAxisPosition,
        YOriginsDrawPolicy,
        ForceYAxisZero,
        CommonVScaling,
        CommonAScaling,
        YRange_Voltage,
        YRange_Current,
        Axes_Y1,
        Axes_Y2,
        Axes_YAxes,
        Annotation_ShowEvents,
        Annotation_Time,
        Annotation_Magnitude,
        RefreshCompletePlot
    }
}
