using System;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The insertion of a new worksheet entry at a grid row, or the deletion of an entry. The
	/// entries show from grid row ixFirstRow on, so a row gives an entry's position; a deleted entry
	/// goes back where it was on undo.
	/// </summary>
	public class WorksheetInsertDeleteAction : GridRowInsertDeleteAction<WorksheetEntry>
	{
		private readonly Worksheet m_oWorksheet;
		private readonly int m_ixEntry;

		public WorksheetInsertDeleteAction(BoundGrid oGrid, int ixRow, int ixFirstRow, Worksheet oWorksheet, WorksheetEntry oEntry)
			: base(oGrid, ixRow, 0, oEntry)
		{
			m_oWorksheet = oWorksheet;
			m_ixEntry = oEntry != null ? oWorksheet.IndexOf(oEntry) : Math.Min(Math.Max(0, ixRow - ixFirstRow), oWorksheet.Count);
		}

		protected override WorksheetEntry NewEntry()
		{
			WorksheetEntry oEntry = new WorksheetEntry();
			m_oWorksheet.Insert(m_ixEntry, oEntry);
			return oEntry;
		}

		protected override void InsertEntry(int ixPosition, WorksheetEntry oEntry, EUndoRedoAction eAction)
		{
			if(!m_oWorksheet.Contains(oEntry))
				m_oWorksheet.Insert(Math.Min(m_ixEntry, m_oWorksheet.Count), oEntry);
		}

		protected override void DeleteEntry(WorksheetEntry oEntry, EUndoRedoAction eAction)
		{
			m_oWorksheet.Remove(oEntry);
		}
	}
}
