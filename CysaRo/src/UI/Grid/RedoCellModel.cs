using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class RedoCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "RedoCellModel";

		protected RedoCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public RedoCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnRedo.bmp" });
		}
	}
}
