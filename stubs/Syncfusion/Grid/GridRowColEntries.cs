// Stand-in for the Essential Grid's design-time row and column entries (Syncfusion.Windows.Forms.Grid): a row or
// column, with its size where one is set, and the grid's RowHeightEntries, ColWidthEntries, RowHiddenEntries and
// ColHiddenEntries that hand each entry to the grid as it is added.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRowColEntry
	{
		public GridRowColEntry(int ix)
		{
			Index = ix;
		}

		public int Index { get; set; }
	}

	public class GridRowColSizeEntry : GridRowColEntry
	{
		public GridRowColSizeEntry(int ix, int iSize) : base(ix)
		{
			Size = iSize;
		}

		public int Size { get; set; }
	}

	public class GridRowColEntriesCollection<T> : IEnumerable
	{
		private readonly Action<T> m_fnApply;
		private readonly List<T> m_cEntries = new List<T>();

		internal GridRowColEntriesCollection(Action<T> fnApply)
		{
			m_fnApply = fnApply;
		}

		public int Count { get { return m_cEntries.Count; } }

		/// <summary>Holds an entry without applying it (an entry read from the grid).</summary>
		internal void Hold(T oEntry)
		{
			m_cEntries.Add(oEntry);
		}

		public void Add(T oEntry)
		{
			m_cEntries.Add(oEntry);
			m_fnApply(oEntry);
		}

		public void AddRange(T[] aoEntries)
		{
			foreach(T oEntry in aoEntries)
				Add(oEntry);
		}

		public IEnumerator GetEnumerator() { return m_cEntries.GetEnumerator(); }
	}
}
