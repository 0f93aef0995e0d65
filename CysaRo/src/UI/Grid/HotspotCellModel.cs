using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// A cell shown as a link: its text is underlined and the whole cell is its one button, so a click
	/// anywhere on it raises CellButtonClicked with button 0.
	/// </summary>
	[Serializable]
	public class HotspotCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "HotspotCellModel";

		protected HotspotCellModel(SerializationInfo info, StreamingContext context) : base(info, context, 1)
		{}

		public HotspotCellModel(GridModel grid) : base(grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new HotspotCellRenderer(control, this);
		}
	}

	public class HotspotCellRenderer : GridCellRendererBase
	{
		public HotspotCellRenderer(GridControlBase control, GridCellModelBase cellModel) : base(control, cellModel)
		{}

		protected override int ButtonCount
		{
			get { return 1; }
		}

		// wider than any cell, so the button takes the whole cell
		protected override int ButtonWidth
		{
			get { return int.MaxValue / 4; }
		}

		protected override void OnDrawButton(Graphics g, Rectangle r, int ixButton, GridStyleInfo style)
		{
			Color oColor = style.Enabled ? Color.Blue : SystemColors.GrayText;
			using(Font oFont = new Font(style.Font.Facename, style.Font.Size, FontStyle.Underline))
				TextRenderer.DrawText(g, style.FormattedText, oFont, r, oColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
