/*
 * Fills XY trace channels from signal data, taking X from per-sample X values when the signal has
 * them and otherwise generating evenly spaced X positions. Generated positions start before the
 * signal's minimum X by the pretrigger span. When common plot objects are created from another
 * region, it copies the axis scale type, some Y axis formatting and tick settings, and the format
 * string. New channels are XY traces drawn at the preference line thickness with markers hidden.
 */
using Iocomp.Classes;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.Resources;

namespace Obsaro.Plotting.Model
{
    public class PlotRegionAnalogXY : PlotRegionAnalog
    {
        #region Constructors

        public PlotRegionAnalogXY(PlotModel oModel) : this(oModel, ERegion.AnalogXY)
        { }

        public PlotRegionAnalogXY(PlotRegionAnalogXY oRegion) : base(oRegion)
        { }

        public PlotRegionAnalogXY(PlotModel oModel, ERegion eRegion) :
            base(oModel, eRegion)
        { }

        #endregion

        #region Protected/Private Methods

        protected override void CreateCommonPlotObjects(PlotRegionBase oPlotRegion)
        {
            base.CreateCommonPlotObjects(oPlotRegion);

            AxisScaleType               = oPlotRegion.AxisScaleType;
            PlotYAxis oYAxis            = oPlotRegion.YAxis;
            YAxis.Title.TextLayout.AlignmentHorizontal.Style = oYAxis.Title.TextLayout.AlignmentHorizontal.Style;
            YAxis.ScaleDisplay.TextFormatting = oYAxis.ScaleDisplay.TextFormatting;
            YAxis.ScaleDisplay.GeneratorAuto.MinorCount = oYAxis.ScaleDisplay.GeneratorAuto.MinorCount;
            YAxis.ScaleDisplay.TickMinor.Length = oYAxis.ScaleDisplay.TickMinor.Length;
            // The cast requires the source region to be a PlotRegionAnalogXY; any other region
            // type throws InvalidCastException here.
            FormatString                = ((PlotRegionAnalogXY)oPlotRegion).FormatString;
        }
        
        public override void SetPlotChannelData(SignalInfo oInfo)
        {
            PlotChannelBase oChannel = oInfo.PlotChannel;

            // Clearing first stops samples from an earlier call from being appended to.
            oChannel.Clear();

            SignalInfoXY oInfoXY = (SignalInfoXY)oInfo;

            bool bHasXValues = oInfoXY.SampleXValues != null;

            double dfSampleWidth = ((SignalInfoXY)oInfo).SampleWidth;
            // Example: XMin 0, PretriggerCount 10 and SampleWidth 0.5 give a first X of -5, then
            // -4.5, -4 and so on.
            double dfX = oInfo.XMin - oInfo.XAxisInfo.PretriggerCount * dfSampleWidth;
            int nLength = oInfo.DataLength;

            // Reserves room for every sample plus 128 spare points.
            oChannel.Capacity = nLength + 128;

            for (int i = 0; i < nLength; i++)
            {
                double dfValue = oInfo.GetY(i);

                // With per-sample X values, dfX still advances each pass but is never used.
                if (bHasXValues)
                {
                    oChannel.AddXY(oInfoXY.SampleXValues[i], dfValue);
                }
                else
                {
                    oChannel.AddXY(dfX, dfValue);
                }

                dfX += dfSampleWidth;
            }
        }
        
        protected override PlotChannelBase CreateNewChannel(SignalInfo oInfo)
        {
            return new PlotChannelTraceXY()
            {
                Trace   = { Thickness = (double)PlotModel.PlotPreferences.PlotLineThickness, Visible = true },
                Markers = { Visible = false }
            };
        }

        /// <summary>
        /// No-op - returns the value unchanged
        /// </summary>
        private double ApplyUserScaling(double dfValue, SignalInfo oInfo)
        {
            return dfValue;
        }

        #endregion
    }
}
