using System.Windows.Forms;
using Obsaro.UI.Grid;
using Obsaro.Util;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// A part of a leaf panel (a group of grids, a plot) that shows model data: it is resynced by
	/// its panel and reports its changes and undo actions through the leaf panel holding it.
	/// </summary>
	public class LeafControlBase : UserControl
	{
		/// <summary>
		/// The leaf panel holding this control, or null while it is not placed in one.
		/// </summary>
		public LeafPanelBase ParentLeaf
		{
			get
			{
				for(Control oParent = Parent; oParent != null; oParent = oParent.Parent)
					if(oParent is LeafPanelBase)
						return (LeafPanelBase) oParent;
				return null;
			}
		}

		public void Resync()
		{
			ResyncToModel();
		}

		protected virtual void ResyncToModel()
		{
		}

		protected virtual void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
		}

		protected void NotifyModelChanged(bool bResyncCurrentPanel)
		{
			LeafPanelBase oLeaf = ParentLeaf;
			if(oLeaf != null)
				oLeaf.NotifyModelChanged(bResyncCurrentPanel);
		}

		/// <summary>
		/// Records the change with the leaf panel's undo stack (only made, not recorded, outside one).
		/// </summary>
		protected void DoAction(UndoRedoAction oAction)
		{
			LeafPanelBase oLeaf = ParentLeaf;
			if(oLeaf != null)
				oLeaf.DoAction(oAction);
			else
				oAction.Act(UndoRedoAction.EUndoRedoAction.Initial);
		}
	}
}
