/*
 * Makes an analog XY region draw as a scatter plot. Each channel it creates is an XY trace whose
 * connecting line is hidden and whose markers are shown at MarkerSize_Pixels. A new region takes
 * the marker size from the plot preferences. A copied region takes it from its source region.
 */
using System.Drawing;

using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;

using Obsaro.Converters;
using Obsaro.Interfaces;
using Obsaro.Plotting.Interfaces;
using Obsaro.Plotting.UI;
using Obsaro.Utilities;

namespace Obsaro.Plotting.Model
{
    public class PlotRegionAnalogXYScatter : PlotRegionAnalogXY
    {
        public PlotRegionAnalogXYScatter( PlotModel oModel ) : this( oModel, ERegion.AnalogXYScatter )
        {
            MarkerSize_Pixels = PlotModel.PlotPreferences.PlotMarkerSize;
        }
        public PlotRegionAnalogXYScatter( PlotRegionAnalogXYScatter oRegion ) : base( oRegion )
        {
            MarkerSize_Pixels = oRegion.MarkerSize_Pixels;
        }

        public PlotRegionAnalogXYScatter( PlotModel oModel, ERegion eRegion ) : base( oModel, eRegion )
        {
            MarkerSize_Pixels = PlotModel.PlotPreferences.PlotMarkerSize;
        }

        public int MarkerSize_Pixels
        {
            get;
            set;
        }

        /// <summary>
        /// The marker size is read when the channel is built. Changing MarkerSize_Pixels later does
        /// not resize channels that already exist.
        /// </summary>
        protected override PlotChannelBase CreateNewChannel( SignalInfo oInfo )
        {
            var oChannel = new PlotChannelTraceXY();
            oChannel.Trace.Visible = false;
            oChannel.Markers.Size = MarkerSize_Pixels;
            oChannel.Markers.Visible = true;

            return oChannel;
        }

    }
}
