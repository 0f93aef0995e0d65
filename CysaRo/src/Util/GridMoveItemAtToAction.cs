namespace Obsaro.Util
{
	/// <summary>
	/// The move of an entry from one position to another. MoveEntryAtTo is given both positions
	/// and the action: on undo it moves the entry back, from the destination to its position.
	/// </summary>
	public abstract class GridMoveItemAtToAction : UndoRedoAction
	{
		protected int m_ixPos;
		protected int m_ixDest;

		protected GridMoveItemAtToAction(int ixPos, int ixDest)
		{
			m_ixPos = ixPos;
			m_ixDest = ixDest;
		}

		/// <summary>
		/// The two positions, from and to.
		/// </summary>
		public override string Description
		{
			get { return string.Format("{0} -> {1}", m_ixPos, m_ixDest); }
		}

		protected abstract void MoveEntryAtTo(int ixPos, int ixDest, EUndoRedoAction eAction);

		public override void Act(EUndoRedoAction eAction)
		{
			MoveEntryAtTo(m_ixPos, m_ixDest, eAction);
		}
	}
}
