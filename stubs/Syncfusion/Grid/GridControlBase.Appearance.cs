// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid settings 027's panels and designers give:
// the selection colour, sizing columns from any cell's edge, the current cell's position, and the scroll, wheel
// and header settings the stand-in keeps as given (its frozen rows and columns never scroll, its headers show
// the text given to them).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridControlBase
	{
		private Color m_oAlphaBlendSelectionColor = Color.FromArgb(64, SystemColors.Highlight);

		/// <summary>The colour laid over the selected cells (its alpha gives how much of the cell shows through).</summary>
		public Color AlphaBlendSelectionColor
		{
			get { return m_oAlphaBlendSelectionColor; }
			set
			{
				m_oAlphaBlendSelectionColor = value;
				Invalidate();
			}
		}

		/// <summary>Whether a column is sized by dragging its edge in any row, not only in the header rows.</summary>
		public bool AllowColumnResizeUsingCellBoundaries { get; set; }

		public bool AllowRowResizeUsingCellBoundaries { get; set; }

		public bool ScrollFrozen { get; set; }

		public OfficeScrollBars GridOfficeScrollBars { get; set; }

		public Office2010ColorScheme Office2010ScrollBarsColorScheme { get; set; }

		/// <summary>The position of the current cell; null when the grid has none.</summary>
		public GridCurrentCellInfo CurrentCellInfo
		{
			get { return m_oCurrentCell.HasCurrentCell ? new GridCurrentCellInfo(m_oCurrentCell.RowIndex, m_oCurrentCell.ColIndex) : null; }
		}
	}
}
