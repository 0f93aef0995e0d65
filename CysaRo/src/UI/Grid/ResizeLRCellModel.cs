using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class ResizeLRCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "ResizeLRCellModel";

		protected ResizeLRCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 2)
		{}

		public ResizeLRCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnLeft.bmp", "GridBtnRight.bmp" });
		}
	}
}
