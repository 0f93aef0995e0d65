using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class RemoveMultiCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "RemoveMultiCellModel";

		protected RemoveMultiCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public RemoveMultiCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnRemoveMulti.bmp" });
		}
	}
}
