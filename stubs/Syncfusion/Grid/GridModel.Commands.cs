// Stand-in for Syncfusion's grid model (Essential Grid): its command stack (undo/redo), the clipboard of the
// model, and the event raised after a paste.
namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridModel
	{
		private GridModelCommandManager m_oCommandStack;

		/// <summary>
		/// Made when first asked for: a grid whose code never uses its command stack records nothing (it
		/// could not undo), and keeps no copies of its cells.
		/// </summary>
		public GridModelCommandManager CommandStack
		{
			get { return m_oCommandStack ?? (m_oCommandStack = new GridModelCommandManager(this)); }
		}

		/// <summary>The clipboard operations of the grid that shows the model.</summary>
		public GridCutPaste CutPaste
		{
			get { return ActiveGridView.CutPaste; }
		}

		/// <summary>Raised after clipboard text was pasted into the model's cells.</summary>
		public event GridCutPasteEventHandler ClipboardPasted;
		internal void RaiseClipboardPasted(GridCutPasteEventArgs e) { if(ClipboardPasted != null) ClipboardPasted(this, e); }

		/// <summary>Called before a cell's style changes; changes made while cell info is queried are not the user's.</summary>
		internal void RecordStyleChange(GridStyleInfo oSI)
		{
			if(!m_bInQuery && m_oCommandStack != null)
				m_oCommandStack.Record(oSI);
		}
	}

	public partial class GridControlBase
	{
		public GridModelCommandManager CommandStack
		{
			get { return Model.CommandStack; }
		}

		/// <summary>Asked before a cut; a handler sets Handled and Result to allow or refuse it.</summary>
		public event GridCutPasteEventHandler ClipboardCanCut;
		/// <summary>Asked before a paste; a handler sets Handled and Result to allow or refuse it.</summary>
		public event GridCutPasteEventHandler ClipboardCanPaste;

		internal bool CanCut(GridRangeInfoList cRanges)
		{
			GridCutPasteEventArgs e = new GridCutPasteEventArgs(cRanges);
			if(ClipboardCanCut != null)
				ClipboardCanCut(this, e);
			return !e.Handled || e.Result;
		}

		internal bool CanPaste(GridRangeInfoList cRanges)
		{
			GridCutPasteEventArgs e = new GridCutPasteEventArgs(cRanges);
			if(ClipboardCanPaste != null)
				ClipboardCanPaste(this, e);
			return !e.Handled || e.Result;
		}
	}
}
