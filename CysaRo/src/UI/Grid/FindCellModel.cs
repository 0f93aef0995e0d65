using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class FindCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "FindCellModel";

		protected FindCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public FindCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnFind.bmp" });
		}
	}
}
