namespace Obsaro.Util
{
	/// <summary>
	/// Simple interface to allow the undo/redo buttons to be updated.
	/// </summary>
	public interface IUndoRedoUI
	{
		/// <summary>
		/// Both descriptions are passed in one call, so the undo and redo buttons are updated
		/// together.
		/// </summary>
		void SetUndoRedoButtons(string sUndoDescription, string sRedoDescription);
	}
}
