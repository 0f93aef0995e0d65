using Obsaro.F6.Model;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The move of a worksheet entry from one position to another; undo moves it back.
	/// </summary>
	public class WorksheetMoveItemAtToAction : GridMoveItemAtToAction
	{
		private readonly Worksheet m_oWorksheet;

		public WorksheetMoveItemAtToAction(int ixPos, int ixDest, Worksheet oWorksheet)
			: base(ixPos, ixDest)
		{
			m_oWorksheet = oWorksheet;
		}

		protected override void MoveEntryAtTo(int ixPos, int ixDest, EUndoRedoAction eAction)
		{
			if(eAction == EUndoRedoAction.Undo)
				m_oWorksheet.MoveItemAtTo(ixDest, ixPos);
			else
				m_oWorksheet.MoveItemAtTo(ixPos, ixDest);
		}
	}
}
