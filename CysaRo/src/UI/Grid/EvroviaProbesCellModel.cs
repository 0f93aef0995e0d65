using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	[Serializable]
	public class EvroviaProbesCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "EvroviaProbesCellModel";

		protected EvroviaProbesCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public EvroviaProbesCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BitmapCellRenderer(control, this, new string[] { "GridBtnProbes.bmp" });
		}
	}
}
