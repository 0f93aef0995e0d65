namespace Obsaro.Plotting.UI
{
    /// <summary>
    /// One trace for a StackedAnalogTimePlot: its name, its samples, the region it is drawn in and
    /// the units of its values.
    /// </summary>
    public class TimeTraceInfo
    {
        public TimeTraceInfo(string sTraceName, double[] adfValues, string sRegionName, string sYUnits)
        {
            TraceName = sTraceName;
            Values = adfValues;
            RegionName = sRegionName;
            YAxisUnits = sYUnits;
        }

        public string TraceName { get; set; }
        public double[] Values { get; set; }
        public string RegionName { get; set; }
        public string YAxisUnits { get; set; }
    }
}
