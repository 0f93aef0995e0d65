using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// A remove button then an insert button; button 0 gives the first name of the binding, button 1 the second.
	/// </summary>
	[Serializable]
	public class DeleteInsertCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "DeleteInsertCellModel";

		protected DeleteInsertCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 2)
		{}

		public DeleteInsertCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnRemove.bmp", "GridBtnAdd.bmp" });
		}
	}
}
