// Stand-in for Syncfusion.Windows.Forms.Grid.GridPrintDocument (Essential Grid): prints a grid's cells as the grid
// draws them, page after page of rows (the column headers again on each page; columns past the page's width are
// cut off). A print range of Selection prints the rows and columns the selection spans; Some pages prints the
// pages asked for.
using System.Drawing;
using System.Drawing.Printing;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridPrintDocument : PrintDocument
	{
		private readonly GridControlBase m_oGrid;
		private GridRangeInfo m_oRange;
		private int m_ixNextRow;
		private int m_iPage;

		public GridPrintDocument(GridControlBase oGrid)
		{
			m_oGrid = oGrid;
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			m_oRange = GridRangeInfo.Cells(1, 1, m_oGrid.RowCount, m_oGrid.ColCount);
			GridRangeInfoList cSelected;
			if(PrinterSettings.PrintRange == PrintRange.Selection && m_oGrid.Selections.GetSelectedRanges(out cSelected, true))
			{
				GridRangeInfo r = cSelected[0].ExpandRange(1, 1, m_oGrid.RowCount, m_oGrid.ColCount);
				int iTop = r.Top, iLeft = r.Left, iBottom = r.Bottom, iRight = r.Right;
				foreach(GridRangeInfo o in cSelected)
				{
					GridRangeInfo x = o.ExpandRange(1, 1, m_oGrid.RowCount, m_oGrid.ColCount);
					iTop = System.Math.Min(iTop, x.Top);
					iLeft = System.Math.Min(iLeft, x.Left);
					iBottom = System.Math.Max(iBottom, x.Bottom);
					iRight = System.Math.Max(iRight, x.Right);
				}
				m_oRange = GridRangeInfo.Cells(iTop, iLeft, iBottom, iRight);
			}
			m_ixNextRow = m_oRange.Top;
			m_iPage = 1;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			bool bSomePages = PrinterSettings.PrintRange == PrintRange.SomePages;
			// the pages before the first one asked for are laid out, not drawn
			while(bSomePages && m_iPage < PrinterSettings.FromPage && m_ixNextRow <= m_oRange.Bottom)
			{
				m_ixNextRow = m_oGrid.PrintRows(null, e.MarginBounds, m_oRange, m_ixNextRow);
				m_iPage++;
			}
			m_ixNextRow = m_oGrid.PrintRows(e.Graphics, e.MarginBounds, m_oRange, m_ixNextRow);
			m_iPage++;
			e.HasMorePages = m_ixNextRow <= m_oRange.Bottom && !(bSomePages && m_iPage > PrinterSettings.ToPage);
		}
	}

	public partial class GridControlBase
	{
		private bool m_bPrinting;

		/// <summary>
		/// Draws into the page's bounds (g null: only lays out) the shown column headers, then the rows of
		/// oRange from ixFirstRow on as long as they fit (at least one); answers the first row left.
		/// </summary>
		internal int PrintRows(Graphics g, Rectangle rBounds, GridRangeInfo oRange, int ixFirstRow)
		{
			System.Collections.Generic.List<int> cCols = new System.Collections.Generic.List<int>();
			if(!HideCols[0])
				cCols.Add(0);
			for(int c = oRange.Left; c <= oRange.Right; c++)
				if(!HideCols[c])
					cCols.Add(c);
			int y = rBounds.Top;
			if(!HideRows[0])
			{
				if(g != null)
					PrintRow(g, rBounds, cCols, 0, y);
				y += RowHeights[0];
			}
			int ixRow = ixFirstRow;
			for(; ixRow <= oRange.Bottom; ixRow++)
			{
				if(HideRows[ixRow])
					continue;
				if(y + RowHeights[ixRow] > rBounds.Bottom && ixRow > ixFirstRow)
					break;
				if(g != null)
					PrintRow(g, rBounds, cCols, ixRow, y);
				y += RowHeights[ixRow];
			}
			return ixRow;
		}

		private void PrintRow(Graphics g, Rectangle rBounds, System.Collections.Generic.List<int> cCols, int ixRow, int y)
		{
			m_bPrinting = true;
			try
			{
				int x = rBounds.Left;
				foreach(int c in cCols)
				{
					if(x >= rBounds.Right)
						break;
					GridRangeInfo oCovered = CoveredRanges.Find(ixRow, c);
					if(oCovered == null)
						DrawCell(g, new Rectangle(x, y, ColWidths[c], RowHeights[ixRow]), ixRow, c);
					else if(oCovered.Top == ixRow && oCovered.Left == c)
					{
						int iWidth = 0, iHeight = 0;
						for(int i = oCovered.Left; i <= oCovered.Right; i++)
							iWidth += HideCols[i] ? 0 : ColWidths[i];
						for(int i = oCovered.Top; i <= oCovered.Bottom; i++)
							iHeight += HideRows[i] ? 0 : RowHeights[i];
						DrawCell(g, new Rectangle(x, y, iWidth, iHeight), ixRow, c);
					}
					x += ColWidths[c];
				}
			}
			finally
			{
				m_bPrinting = false;
			}
		}
	}
}
