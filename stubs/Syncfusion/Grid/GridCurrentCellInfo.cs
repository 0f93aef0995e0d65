// Stand-in for Syncfusion.Windows.Forms.Grid.GridCurrentCellInfo (Essential Grid): the row and column of the
// grid's current cell.
namespace Syncfusion.Windows.Forms.Grid
{
	public class GridCurrentCellInfo
	{
		private readonly int m_ixRow;
		private readonly int m_ixCol;

		public GridCurrentCellInfo(int ixRow, int ixCol)
		{
			m_ixRow = ixRow;
			m_ixCol = ixCol;
		}

		public int RowIndex { get { return m_ixRow; } }

		public int ColIndex { get { return m_ixCol; } }
	}
}
