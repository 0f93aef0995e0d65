using System.Windows.Forms;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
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

		/// <summary>
		/// The preferences of the running application.
		/// </summary>
		protected static SessionPreferences SessionPreferences
		{
			get { return TabPanelBase.SessionPreferences; }
		}

		/// <summary>
		/// Tells every panel of the application that a preference was changed here.
		/// </summary>
		protected void NotifyPreferencesChanged(EPreferenceHint eHint, object oItem, object oValue = null)
		{
			DispatcherBase oDispatcher = Dispatcher;
			if(oDispatcher != null)
				oDispatcher.OnPreferencesChanged(new PreferencesChangedEventArgs(eHint, oItem, oValue));
		}

		public DispatcherBase Dispatcher
		{
			get
			{
				LeafPanelBase oLeaf = ParentLeaf;
				return oLeaf == null ? null : oLeaf.Dispatcher;
			}
		}

		/// <summary>
		/// Shows one grid's model values anew, with the grid's painting held until it is done.
		/// </summary>
		protected void ResyncSingleGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			LeafPanelBase.ResyncWithGridHeld(oGrid, () => ResyncGridToModel(oGrid, bPreserveColumnWidths));
		}

		protected void ExpandTableBanners(params StyledGrid[] aoGrids)
		{
			StyledGrid.ExpandTableBanners(aoGrids);
		}

		/// <summary>
		/// True when the user cancels deleting a grid row; asked only when the preferences say so.
		/// </summary>
		protected bool VerifyGridRowDelete(BoundGrid oGrid)
		{
			return LeafPanelBase.CancelGridRowDelete(oGrid);
		}

		public void Resync()
		{
			ResyncToModel();
		}

		protected virtual void ResyncToModel()
		{
		}

		/// <summary>
		/// A preference was changed; the controls showing it override this.
		/// </summary>
		protected virtual void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
		}

		internal void RaisePreferencesChanged(PreferencesChangedEventArgs e)
		{
			HandlePreferencesChanged(e);
		}

		protected virtual void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
		}

		protected virtual void NotifyModelChanged(bool bResyncCurrentPanel)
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
