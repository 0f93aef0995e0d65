using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class FillDownCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "FillDownCellModel";

		protected FillDownCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public FillDownCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnFillDown.bmp" });
		}
	}
}
