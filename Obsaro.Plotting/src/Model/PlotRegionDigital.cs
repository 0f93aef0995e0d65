using Iocomp.Classes;
using Iocomp.Types;

namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// A narrow region of one on/off signal drawn as steps between 0 and 1. Only the samples where
    /// the state changes become points.
    /// </summary>
    public class PlotRegionDigital : PlotRegionBase
    {
        public PlotRegionDigital(PlotModel oModel)
            : this(ERegion.Digital, oModel)
        {
        }

        public PlotRegionDigital(ERegion eType, PlotModel oModel)
            : base(eType, oModel)
        {
            SetupDigitalYAxis();
        }

        public PlotRegionDigital(PlotRegionDigital oRegion)
            : base(oRegion)
        {
            SetupDigitalYAxis();
        }

        protected override bool AllowOrigin
        {
            get { return false; }
        }

        /// <summary>
        /// The range stays at -0.2..1.2 with no scale, so a high and a low state sit inside the band.
        /// </summary>
        protected virtual void SetupDigitalYAxis()
        {
            m_oYAxis.Min = -0.2;
            m_oYAxis.Span = 1.4;
            m_oYAxis.ScaleDisplay.Visible = false;
            m_oYAxis.GridLines.Visible = false;
            m_bUseManualYScale = true;
        }

        public override void RescaleYAxis()
        {
        }

        public override void ApplyPreferences()
        {
            base.ApplyPreferences();
            m_oYAxis.GridLines.Visible = false;
        }

        protected override PlotChannelBase CreateNewChannel(SignalInfo oInfo)
        {
            PlotChannelDifferential oChannel = new PlotChannelDifferential();
            oChannel.Trace.Thickness = PlotModel.PlotPreferences.PlotLineThickness;
            return oChannel;
        }

        public override void SetPlotChannelData(SignalInfo oInfo)
        {
            PlotChannelBase oChannel = oInfo.PlotChannel;
            oChannel.Clear();

            XAxisInfo oXInfo = oInfo.XAxisInfo;
            int icSamples = oInfo.DataLength;
            if (icSamples == 0)
                return;

            double dfLast = oInfo.GetY(0);
            oChannel.AddXY(oXInfo.GetXValueFromSampleIndex(0), dfLast);
            for (int i = 1; i < icSamples; i++)
            {
                double dfValue = oInfo.GetY(i);
                if (dfValue != dfLast)
                {
                    oChannel.AddXY(oXInfo.GetXValueFromSampleIndex(i), dfValue);
                    dfLast = dfValue;
                }
            }
            // The last state holds to the end of the last sample.
            oChannel.AddXY(oXInfo.GetXValueFromSampleIndex(icSamples), dfLast);
        }
    }
}
