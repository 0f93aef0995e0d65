namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// What a SignalControl must redo on its next rebuild. Hints gather until RebuildPlot applies
    /// them: those that change the plot's objects rebuild it from its model, those that name an
    /// axis refit or rescale it, and the rest refresh the readouts and redraw.
    /// </summary>
    public enum ERebuildHints
    {
        // Rebuild the plot objects from the model
        Everything,
        RebuildPlotModel,
        Overlay,
        Metadata,
        Legend,
        UpdateSeries,
        GraphWithBackup,
        // Fit the time axes to the data
        AutoScaleTimeRange,
        FitToAxes,
        UpdateXAxis,
        XTotalMinMax,
        // Rescale the amplitude axes
        AutoScaleAmplitudeRange,
        AxesRescaleY,
        UpdateYAxis,
        Y1Axis,
        Y2Axis,
        YAxes,
        // Refresh readouts and redraw
        Event,
        TimeCursor,
        MagnitudeCursor,
        ReportFonts,
        FrequencyFormat,
        FormatAnnotations,
        UpdateAnnotations,
        UpdateReports,
        UpdateTesting,
        UpdateEquipment,
        ErrorsComputePercentages,
        ErrorsSignalAnnotationOne
    }
}
