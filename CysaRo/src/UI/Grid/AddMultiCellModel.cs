using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class AddMultiCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "AddMultiCellModel";

		protected AddMultiCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public AddMultiCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnAddMulti.bmp" });
		}
	}
}
