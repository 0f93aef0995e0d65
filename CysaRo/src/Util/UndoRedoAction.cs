namespace Obsaro.Util
{
	/// <summary>
	/// A change the user made that can be undone and redone. Act is called with Initial when the
	/// action is recorded (the change is already made), then with Undo and Redo.
	/// </summary>
	public abstract class UndoRedoAction
	{
		public enum EUndoRedoAction
		{
			Initial,
			Undo,
			Redo,
			Execute = Initial,
			Do = Initial,
			CATALOG = Initial,
			Setup = Initial,
			None = Initial,
			// actions of their own, after Redo
			DeleteEntry = 3,
			Discard,
			RecallUnapplied
		}

		/// <summary>
		/// Text shown for the action in the undo and redo commands.
		/// </summary>
		public abstract string Description { get; }

		/// <summary>
		/// True when undoing or redoing needs no model-changed notification.
		/// </summary>
		public virtual bool SuppressNotify
		{
			get { return false; }
		}

		/// <summary>
		/// True when the panel must be resynced whole after undo or redo, not only the changed cell.
		/// </summary>
		public virtual bool RequiresFullResync
		{
			get { return false; }
		}

		/// <summary>
		/// True for an action that changes the model, not only what the panel shows.
		/// </summary>
		public virtual bool ChangesModel
		{
			get { return false; }
		}

		public abstract void Act(EUndoRedoAction eAction);
	}
}
