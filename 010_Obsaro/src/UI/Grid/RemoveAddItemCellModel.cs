using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// A remove button followed by an add (insert) button: the cells that drop or insert a state,
	/// with the drop action named first.
	/// </summary>
	[Serializable]
	public class RemoveAddItemCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "RemoveAddItemCellModel";

		protected RemoveAddItemCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 2)
		{}

		public RemoveAddItemCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnRemove.bmp", "GridBtnAdd.bmp" });
		}
	}
}
