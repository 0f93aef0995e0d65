using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class HelpCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "HelpCellModel";

		protected HelpCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public HelpCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnHelp.bmp" });
		}
	}
}
