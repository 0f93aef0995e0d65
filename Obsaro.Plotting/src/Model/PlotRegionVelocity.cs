/*
 * Adds nothing to PlotRegionMotion. Both constructors pass straight to the base class.
 */
using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;

using Obsaro.Converters;
using Obsaro.Interfaces;
using Obsaro.Plotting.Interfaces;
using Obsaro.Plotting.UI;
using Obsaro.Utilities;

namespace Obsaro.Plotting.Model
{
    public class PlotRegionVelocity : PlotRegionMotion
    {
        public PlotRegionVelocity ( PlotModel oPlotModel, ERegion eRegion ) : base( oPlotModel, eRegion )
        {
        }

        /// <summary>
        /// Accepts any PlotRegionMotion as its source, not only a velocity region.
        /// </summary>
        public PlotRegionVelocity ( PlotRegionMotion oPlotRegion ) : base( oPlotRegion )
        {
        }
    }
}
