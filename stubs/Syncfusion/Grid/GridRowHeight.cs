// Stand-in for Syncfusion.Windows.Forms.Grid.GridRowHeight (Essential Grid): the height of one row, set at design
// time through the grid's RowHeightEntries.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRowHeight
	{
		public GridRowHeight()
		{
		}

		public GridRowHeight(int ixRow, int iHeight)
		{
			Index = ixRow;
			Height = iHeight;
		}

		public int Index { get; set; }
		public int Height { get; set; }
	}

	public class GridRowHeightsCollection : IEnumerable
	{
		private readonly GridModel m_oModel;
		private readonly List<GridRowHeight> m_cEntries = new List<GridRowHeight>();

		internal GridRowHeightsCollection(GridModel oModel)
		{
			m_oModel = oModel;
		}

		public int Count { get { return m_cEntries.Count; } }

		public void Add(GridRowHeight oEntry)
		{
			m_cEntries.Add(oEntry);
			m_oModel.RowHeights[oEntry.Index] = oEntry.Height;
		}

		public void AddRange(GridRowHeight[] aoEntries)
		{
			foreach(GridRowHeight oEntry in aoEntries)
				Add(oEntry);
		}

		public IEnumerator GetEnumerator() { return m_cEntries.GetEnumerator(); }
	}
}
