using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class UndoCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "UndoCellModel";

		protected UndoCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public UndoCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnUndo.bmp" });
		}
	}
}
