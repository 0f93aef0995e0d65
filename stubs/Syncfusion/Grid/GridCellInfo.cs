// Stand-in for Syncfusion.Windows.Forms.Grid.GridCellInfo and GridCellInfoCollection (Essential Grid): a cell's
// style given at design time (row -1: the whole column; column -1: the whole row; both -1: the table), which the
// grid applies as a range style, also to the cells that come with more rows or columns.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridCellInfo
	{
		private GridStyleInfo m_oStyleInfo = new GridStyleInfo();

		public GridCellInfo()
		{
			Row = -1;
			Col = -1;
		}

		public GridCellInfo(int ixRow, int ixCol)
		{
			Row = ixRow;
			Col = ixCol;
		}

		public int Row { get; set; }
		public int Col { get; set; }

		public GridStyleInfo StyleInfo
		{
			get { return m_oStyleInfo; }
			set { m_oStyleInfo = value ?? new GridStyleInfo(); }
		}

		/// <summary>The cells the info stands for.</summary>
		public GridRangeInfo Range
		{
			get
			{
				if(Row < 0 && Col < 0)
					return GridRangeInfo.Table();
				if(Row < 0)
					return GridRangeInfo.Col(Col);
				if(Col < 0)
					return GridRangeInfo.Row(Row);
				return GridRangeInfo.Cell(Row, Col);
			}
		}
	}

	public class GridCellInfoCollection : IEnumerable
	{
		private readonly GridModel m_oModel;
		private readonly List<GridCellInfo> m_cCells = new List<GridCellInfo>();

		internal GridCellInfoCollection(GridModel oModel)
		{
			m_oModel = oModel;
		}

		public int Count { get { return m_cCells.Count; } }
		public GridCellInfo this[int ix] { get { return m_cCells[ix]; } }

		public void Add(GridCellInfo oCell)
		{
			m_cCells.Add(oCell);
			m_oModel.RangeStyles.Add(new GridRangeStyle(oCell.Range, oCell.StyleInfo));
		}

		public void AddRange(GridCellInfo[] aoCells)
		{
			foreach(GridCellInfo oCell in aoCells)
				Add(oCell);
		}

		public IEnumerator GetEnumerator() { return m_cCells.GetEnumerator(); }
	}
}
