// Stand-in for Syncfusion.Windows.Forms.Grid.GridColWidth (Essential Grid): the width of one column, set at design
// time through the grid's ColWidthEntries.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridColWidth
	{
		public GridColWidth()
		{
		}

		public GridColWidth(int ixCol, int iWidth)
		{
			Index = ixCol;
			Width = iWidth;
		}

		public int Index { get; set; }
		public int Width { get; set; }
	}

	public class GridColWidthsCollection : IEnumerable
	{
		private readonly GridModel m_oModel;
		private readonly List<GridColWidth> m_cEntries = new List<GridColWidth>();

		internal GridColWidthsCollection(GridModel oModel)
		{
			m_oModel = oModel;
		}

		public int Count { get { return m_cEntries.Count; } }

		public void Add(GridColWidth oEntry)
		{
			m_cEntries.Add(oEntry);
			m_oModel.ColWidths[oEntry.Index] = oEntry.Width;
		}

		public void AddRange(GridColWidth[] aoEntries)
		{
			foreach(GridColWidth oEntry in aoEntries)
				Add(oEntry);
		}

		public IEnumerator GetEnumerator() { return m_cEntries.GetEnumerator(); }
	}
}
