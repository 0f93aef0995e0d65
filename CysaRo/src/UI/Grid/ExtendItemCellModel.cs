using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class ExtendItemCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "ExtendItemCellModel";

		protected ExtendItemCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public ExtendItemCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnExtend.bmp" });
		}
	}
}
