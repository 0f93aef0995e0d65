using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class RemoveItemCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "RemoveItemCellModel";

		protected RemoveItemCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public RemoveItemCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnRemove.bmp" });
		}
	}
}
