using Obsaro.UI.Grid;

namespace Obsaro.Util
{
	/// <summary>
	/// The insertion of a grid row's entry (made with a null entry: NewEntry makes and adds it) or
	/// the deletion of an entry. Undo deletes an inserted entry and puts back a deleted one; redo
	/// does the change again.
	/// </summary>
	public abstract class GridRowInsertDeleteAction<T> : UndoRedoAction
	{
		protected BoundGrid m_oGrid;
		protected int m_ixRow;
		protected int m_ixCol;
		protected T m_oEntry;
		private readonly bool m_bIsInsert;

		protected GridRowInsertDeleteAction(BoundGrid oGrid, int ixRow, int ixCol, T oEntry)
		{
			m_oGrid = oGrid;
			m_ixRow = ixRow;
			m_ixCol = ixCol;
			m_oEntry = oEntry;
			m_bIsInsert = oEntry == null;
		}

		public bool IsInsert
		{
			get { return m_bIsInsert; }
		}

		/// <summary>
		/// "+" or "-" and the entry's type.
		/// </summary>
		public override string Description
		{
			get { return (m_bIsInsert ? "+ " : "- ") + typeof(T).Name; }
		}

		/// <summary>
		/// Makes a new entry and adds it to the model.
		/// </summary>
		protected abstract T NewEntry();

		protected abstract void InsertEntry(int ixPosition, T oEntry, EUndoRedoAction eAction);

		protected abstract void DeleteEntry(T oEntry, EUndoRedoAction eAction);

		public override void Act(EUndoRedoAction eAction)
		{
			bool bInsert = m_bIsInsert == (eAction != EUndoRedoAction.Undo);
			if(eAction == EUndoRedoAction.Initial && m_bIsInsert)
				m_oEntry = NewEntry();
			else if(bInsert)
				InsertEntry(m_ixRow, m_oEntry, eAction);
			else
				DeleteEntry(m_oEntry, eAction);
		}
	}
}
