/*
 * Draws a digital signal as a flat trace at y = 0.5 whose line thickens wherever a sample is 1,
 * rather than stepping between two levels. CreateNewChannel supplies an unfilled trace with
 * per-point attributes turned on, SetPlotChannelData rebuilds its points from the raw samples, and
 * SetupDigitalYAxis hides the Y axis because the trace height carries no value.
 */
using Iocomp.Classes;
using Iocomp.Types;
using Obsaro.Plotting.LocalizedStrings;
using Obsaro.Plotting.Model;

namespace Obsaro.Plotting.Model
{
    public class PlotRegionDigitalThickThin : PlotRegionDigital
    {
        #region Construction
        public PlotRegionDigitalThickThin(PlotModel oModel)
            : base( ERegion.DigitalThickThin, oModel)
        {
        }

        public PlotRegionDigitalThickThin(ERegion eType, PlotModel oModel)
            : base(eType, oModel)
        {
        }

        public PlotRegionDigitalThickThin(PlotRegionDigitalThickThin oRegion)
            : base(oRegion)
        {
        }
        #endregion Construction

        #region Public Methods
        protected override PlotChannelBase CreateNewChannel(SignalInfo oInfo)
        {
            PlotChannelTrace oChannel = new PlotChannelTrace();
            oChannel.Fill.Visible = false;
            // Needed so the per-point Trace pens assigned in SetPlotChannelData are drawn.
            oChannel.DrawCustomDataPointAttributes = true;
            return oChannel;
        }
        public override void SetPlotChannelData(SignalInfo oInfo)
        {
            PlotChannelTrace oChannel = ((PlotChannelTrace)oInfo.PlotChannel);

            oChannel.Clear();

            PlotPen oThickPen = new PlotPen();
            oThickPen.Thickness = 5;

            int iEntries = oInfo.DataLength;
            double dXdelta = m_oModel.SampleWidthInTimeDisplayUnits;
            // The first point sits before zero by the pretrigger samples, e.g. 3 pretrigger
            // samples at 0.1 per sample start at -0.3.
            double dX = -((int)oInfo.XAxisInfo.PretriggerCount) * dXdelta;
            for (int i = 0; i < iEntries; i++)
            {
                int iRaw = (int)(oInfo.RawData[i]);

                int iIndexA = oChannel.AddXY(dX, 0.5);
                // Only samples equal to 1 get the 5-pixel pen, which keeps the point's own colour;
                // any other value keeps the default pen.
                if (iRaw == 1)
                {
                    PlotPen oCurrentPen = oChannel[iIndexA].Trace;
                    oThickPen.Color = oCurrentPen.Color;
                    oChannel[iIndexA].Trace = oThickPen;
                }

                dX += dXdelta;
            }

            // Closes the trace with a null point one sample width after the last sample.
            oChannel.AddNull(dX);
        }

        protected override void SetupDigitalYAxis()
        {
            ScaleDisplayLinear oScaleDisplay = m_oYAxis.ScaleDisplay;

            oScaleDisplay.GeneratorStyle = ScaleGeneratorStyle.Manual;
            oScaleDisplay.TickList.Clear();
            m_oYAxis.Visible = false;
        }


        #endregion
    }

}
