namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// A signal whose samples carry their own X values, or lie evenly from XMin to XMax when they
    /// carry none.
    /// </summary>
    public class SignalInfoXY : SignalInfo
    {
        public SignalInfoXY(PlotRegionBase oPlotRegion, string sSignalName)
            : base(oPlotRegion, sSignalName)
        {
        }

        /// <summary>
        /// The X value of each sample, or null for evenly spaced samples.
        /// </summary>
        public double[] SampleXValues { get; set; }

        /// <summary>
        /// The X step between evenly spaced samples. For example, XMin 0 and XMax 60 over 60
        /// samples give 1.
        /// </summary>
        public double SampleWidth
        {
            get { return DataLength == 0 ? 0 : (XMax - XMin) / DataLength; }
        }
    }
}
