using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class AddItemCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "AddItemCellModel";

		protected AddItemCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public AddItemCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnAdd.bmp" });
		}
	}
}
