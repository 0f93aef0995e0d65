using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class AddRemoveItemCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "AddRemoveItemCellModel";

		protected AddRemoveItemCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 2)
		{}

		public AddRemoveItemCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnAdd.bmp", "GridBtnRemove.bmp" });
		}
	}
}
