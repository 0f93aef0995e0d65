namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// Default draws traces in the plot's own palette; Custom draws each trace in the colour of its
    /// source.
    /// </summary>
    public enum EPlotColorScheme
    {
        Default,
        Custom
    }
}
