using System.Drawing;

using Iocomp.Classes;
using Iocomp.Types;

namespace Obsaro.Plotting.UI
{
    /// <summary>
    /// A vertical cursor the user drags along the time axis; its position is XReference in time
    /// display units, and its label names it in the readouts.
    /// </summary>
    public class DataCursor : PlotLimitLineX
    {
        public DataCursor(string sLabel, Color oColor)
        {
            Label = sLabel;
            Name = "Cursor_" + sLabel;
            Line.Color = oColor;
            Line.Thickness = 1;
            Layer = 90;
            UserCanEdit = true;
            ClippingStyle = PlotClippingStyle.Scale;
        }

        public string Label { get; set; }

        /// <summary>
        /// The cursor's place on the given axis. All time axes of a plot count time alike, so it is
        /// the cursor's own position.
        /// </summary>
        public double GetXValueForAxis(PlotXAxis oAxis)
        {
            return XReference;
        }
    }
}
