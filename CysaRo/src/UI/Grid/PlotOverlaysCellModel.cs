using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class PlotOverlaysCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "PlotOverlaysCellModel";

		protected PlotOverlaysCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public PlotOverlaysCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnPlotOverlays.bmp" });
		}
	}
}
