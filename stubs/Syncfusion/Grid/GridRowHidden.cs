// Stand-in for Syncfusion.Windows.Forms.Grid.GridRowHidden (Essential Grid): a row hidden at design time through the
// grid's RowHiddenEntries.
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
}
