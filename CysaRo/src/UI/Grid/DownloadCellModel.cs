using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class DownloadCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "DownloadCellModel";

		protected DownloadCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public DownloadCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnDownload.bmp" });
		}
	}
}
