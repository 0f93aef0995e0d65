using Iocomp.Classes;

namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// A region of analog signals sampled in time: each sample is drawn at its time on the
    /// signal's time axis and joined to the next.
    /// </summary>
    public class PlotRegionAnalog : PlotRegionBase
    {
        private string m_sFormatString = "0.000";

        public PlotRegionAnalog(PlotModel oModel)
            : this(oModel, ERegion.Analog)
        {
        }

        public PlotRegionAnalog(PlotModel oModel, ERegion eRegion)
            : base(eRegion, oModel)
        {
        }

        public PlotRegionAnalog(PlotRegionAnalog oRegion)
            : base(oRegion)
        {
        }

        /// <summary>
        /// The number format of the region's values in the cursor readouts.
        /// </summary>
        public string FormatString
        {
            get { return m_sFormatString; }
            set { m_sFormatString = value; }
        }

        protected override void CreateCommonPlotObjects(PlotRegionBase oPlotRegion)
        {
            base.CreateCommonPlotObjects(oPlotRegion);
            PlotRegionAnalog oAnalog = oPlotRegion as PlotRegionAnalog;
            if (oAnalog != null)
                m_sFormatString = oAnalog.m_sFormatString;
        }

        protected override PlotChannelBase CreateNewChannel(SignalInfo oInfo)
        {
            PlotChannelTraceXY oChannel = new PlotChannelTraceXY();
            oChannel.Trace.Thickness = PlotModel.PlotPreferences.PlotLineThickness;
            oChannel.Markers.Visible = false;
            return oChannel;
        }

        public override void SetPlotChannelData(SignalInfo oInfo)
        {
            PlotChannelBase oChannel = oInfo.PlotChannel;
            oChannel.Clear();

            XAxisInfo oXInfo = oInfo.XAxisInfo;
            int icSamples = oInfo.DataLength;
            oChannel.Capacity = icSamples;
            for (int i = 0; i < icSamples; i++)
                oChannel.AddXY(oXInfo.GetXValueFromSampleIndex(i), oInfo.GetY(i));
        }
    }
}
