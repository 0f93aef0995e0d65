// Stand-in for Syncfusion.Windows.Forms.Grid.GridCellInfo (Essential Grid): a style given to one cell at design time
// (Row -1 for a whole column, Col -1 for a whole row, both -1 for the table); the grid keeps it as a range style, so
// the cell keeps it when rows or columns are added.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridCellInfo
	{
		private GridStyleInfo m_oStyleInfo = new GridStyleInfo();

		public int Row { get; set; }
		public int Col { get; set; }

		public GridStyleInfo StyleInfo
		{
			get { return m_oStyleInfo; }
			set { m_oStyleInfo = value ?? new GridStyleInfo(); }
		}

		internal GridRangeInfo Range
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
