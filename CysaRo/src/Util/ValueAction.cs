namespace Obsaro.Util
{
	/// <summary>
	/// A change of one value of an item (the property). The action holds the value before the
	/// change; undo and redo write the held value through SwapValue and hold the value it replaced.
	/// </summary>
	public abstract class ValueAction<TValue, TKey> : UndoRedoAction
	{
		protected TValue m_oSavedValue;
		protected TKey m_oProperty;

		protected ValueAction(TValue oValue, TKey oKey)
		{
			m_oSavedValue = oValue;
			m_oProperty = oKey;
		}

		/// <summary>
		/// Writes oValue as the property's value and returns the value it replaced.
		/// </summary>
		protected abstract TValue SwapValue(TKey oKey, TValue oValue);

		public override void Act(EUndoRedoAction eAction)
		{
			if(eAction != EUndoRedoAction.Initial)
				m_oSavedValue = SwapValue(m_oProperty, m_oSavedValue);
		}
	}
}
