// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the rows and columns hidden at design time through the
// grid's RowHiddenEntries and ColHiddenEntries.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRowHidden
	{
		public GridRowHidden()
		{
		}

		public GridRowHidden(int ixRow)
		{
			Index = ixRow;
		}

		public int Index { get; set; }
	}

	public class GridColHidden
	{
		public GridColHidden()
		{
		}

		public GridColHidden(int ixCol)
		{
			Index = ixCol;
		}

		public int Index { get; set; }
	}

	public class GridRowHiddenCollection : IEnumerable
	{
		private readonly GridRowColHidden m_oHidden;
		private readonly List<GridRowHidden> m_cEntries = new List<GridRowHidden>();

		internal GridRowHiddenCollection(GridRowColHidden oHidden)
		{
			m_oHidden = oHidden;
		}

		public int Count { get { return m_cEntries.Count; } }

		public void Add(GridRowHidden oEntry)
		{
			m_cEntries.Add(oEntry);
			m_oHidden[oEntry.Index] = true;
		}

		public void AddRange(GridRowHidden[] aoEntries)
		{
			foreach(GridRowHidden oEntry in aoEntries)
				Add(oEntry);
		}

		public IEnumerator GetEnumerator() { return m_cEntries.GetEnumerator(); }
	}

	public class GridColHiddenCollection : IEnumerable
	{
		private readonly GridRowColHidden m_oHidden;
		private readonly List<GridColHidden> m_cEntries = new List<GridColHidden>();

		internal GridColHiddenCollection(GridRowColHidden oHidden)
		{
			m_oHidden = oHidden;
		}

		public int Count { get { return m_cEntries.Count; } }

		public void Add(GridColHidden oEntry)
		{
			m_cEntries.Add(oEntry);
			m_oHidden[oEntry.Index] = true;
		}

		public void AddRange(GridColHidden[] aoEntries)
		{
			foreach(GridColHidden oEntry in aoEntries)
				Add(oEntry);
		}

		public IEnumerator GetEnumerator() { return m_cEntries.GetEnumerator(); }
	}
}
