namespace Obsaro.Util
{
	/// <summary>
	/// The toggling of a yes/no property; undo and redo toggle it again.
	/// </summary>
	public abstract class CheckAction<T> : UndoRedoAction
	{
		protected T m_oProperty;

		protected CheckAction(T oProperty)
		{
			m_oProperty = oProperty;
		}

		/// <summary>
		/// The toggled property's name.
		/// </summary>
		public override string Description
		{
			get { return m_oProperty.ToString(); }
		}

		protected abstract void ToggleProperty(T oProperty);

		public override void Act(EUndoRedoAction eAction)
		{
			if(eAction != EUndoRedoAction.Initial)
				ToggleProperty(m_oProperty);
		}
	}
}
