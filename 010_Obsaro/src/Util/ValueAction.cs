namespace Obsaro.Util
{
	/// <summary>
	/// A change of one value of an item (the key). The action holds the value before the change;
	/// undo and redo write the held value through SwapValue and hold the value it replaced.
	/// </summary>
	public abstract class ValueAction<TValue, TKey> : UndoRedoAction
	{
		protected TValue m_oValue;
		protected TKey m_oKey;

		protected ValueAction(TValue oValue, TKey oKey)
		{
			m_oValue = oValue;
			m_oKey = oKey;
		}

		/// <summary>
		/// Writes oValue as the key's value and returns the value it replaced.
		/// </summary>
		protected abstract TValue SwapValue(TKey oKey, TValue oValue);

		public override void Act(EUndoRedoAction eAction)
		{
			if(eAction != EUndoRedoAction.Initial)
				m_oValue = SwapValue(m_oKey, m_oValue);
		}
	}
}
