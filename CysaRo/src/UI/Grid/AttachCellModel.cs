using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class AttachCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "AttachCellModel";

		protected AttachCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public AttachCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnAttach.bmp" });
		}
	}
}
