using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// A panel of an inner tab. It is resynced to the model when it is shown, and it keeps the
	/// undo and redo stacks of the changes made in it (Ctrl+Z, Ctrl+Y when it supports undo).
	/// </summary>
	public class LeafPanelBase : TabPanelBase
	{
		private bool m_bIsShowing;
		private readonly Stack<UndoRedoAction> m_cUndoStack = new Stack<UndoRedoAction>();
		private readonly Stack<UndoRedoAction> m_cRedoStack = new Stack<UndoRedoAction>();

		public LeafPanelBase()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsShowing
		{
			get { return m_bIsShowing; }
			set { m_bIsShowing = value; }
		}

		/// <summary>
		/// Set when the panel must show the model anew the next time it is shown.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NeedsResync { get; set; }

		/// <summary>
		/// The dispatcher of the main form holding the panel; before the panel is placed (panels
		/// that build their hint buttons in their constructor) the running application's one.
		/// </summary>
		public DispatcherBase Dispatcher
		{
			get { return MainForm == null ? s_oDispatcher : MainForm.Dispatcher; }
		}

		/// <summary>
		/// Where the panel sits in its tab page (a docked panel fills the page instead).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Point PreferredLocation
		{
			get { return m_oPreferredLocation; }
			set
			{
				m_oPreferredLocation = value;
				Location = value;
			}
		}
		private System.Drawing.Point m_oPreferredLocation;

		/// <summary>
		/// Tells every panel of the application that a preference was changed here.
		/// </summary>
		protected void NotifyPreferencesChanged(Obsaro.Preferences.EPreferenceHint eHint, object oItem, object oValue = null)
		{
			if(Dispatcher != null)
				Dispatcher.OnPreferencesChanged(new Obsaro.Preferences.PreferencesChangedEventArgs(eHint, oItem, oValue));
		}

		protected virtual bool SupportsUndoRedo
		{
			get { return false; }
		}

		public bool CanUndo { get { return m_cUndoStack.Count > 0; } }
		public bool CanRedo { get { return m_cRedoStack.Count > 0; } }

		#region Activation
		/// <summary>
		/// Returns true to refuse becoming the shown panel.
		/// </summary>
		public virtual bool OnActivating()
		{
			return false;
		}

		public virtual void OnActivated()
		{
			m_bIsShowing = true;
			NeedsResync = false;
			ResyncToModel();
			ResyncChildControls(this);
			ResyncChildControlsCompleted();
			PerformLayout();
			UpdateUndoRedoUI();
		}

		/// <summary>
		/// Returns true to refuse being left.
		/// </summary>
		public virtual bool OnDeactivating()
		{
			return false;
		}

		public virtual void OnDeactivated()
		{
			m_bIsShowing = false;
		}

		/// <summary>
		/// Told by the dispatcher of each step of a running test (oStatus is the runner).
		/// </summary>
		public virtual void HandleTestProgressChanged(object oStatus)
		{
		}
		#endregion

		#region Resync
		/// <summary>
		/// Shows the model's current values; the panels showing model data override it.
		/// </summary>
		protected virtual void ResyncToModel()
		{
		}

		/// <summary>
		/// Shows the model anew when it was marked as needing it.
		/// </summary>
		public void ResyncToModelIfNeeded()
		{
			if(NeedsResync)
			{
				NeedsResync = false;
				ResyncToModel();
			}
		}

		/// <summary>
		/// Runs once the panel and its child controls show the model; panels that size themselves
		/// from their children lay out here.
		/// </summary>
		protected virtual void ResyncChildControlsCompleted()
		{
		}

		/// <summary>
		/// The leaf controls the panel holds (not those inside a leaf panel of its own) show the
		/// model anew, each fetching what it shows through the dispatcher.
		/// </summary>
		private static void ResyncChildControls(Control oParent)
		{
			foreach(Control oChild in oParent.Controls)
			{
				if(oChild is LeafControlBase)
					((LeafControlBase) oChild).Resync();
				else if(!(oChild is LeafPanelBase))
					ResyncChildControls(oChild);
			}
		}

		protected virtual void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
		}

		/// <summary>
		/// Tells the application the user changed the model.
		/// </summary>
		public void NotifyModelChanged(bool bResyncCurrentPanel)
		{
			if(Dispatcher != null)
				Dispatcher.NotifyModelChanged(bResyncCurrentPanel);
		}

		/// <summary>
		/// Shows one grid's model values anew, with the grid's painting held until it is done.
		/// </summary>
		public void ResyncSingleGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			ResyncWithGridHeld(oGrid, () => ResyncGridToModel(oGrid, bPreserveColumnWidths));
		}

		/// <summary>
		/// Shows one grid's model values anew, its column widths fitted again.
		/// </summary>
		public void ResyncSingleGridToModel(BoundGrid oGrid)
		{
			ResyncSingleGridToModel(oGrid, false);
		}

		/// <summary>
		/// Shows one grid's model values anew; with bHoldPainting false the grid repaints as it is filled.
		/// </summary>
		public void ResyncSingleGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths, bool bHoldPainting)
		{
			if (bHoldPainting)
				ResyncSingleGridToModel(oGrid, bPreserveColumnWidths);
			else
				ResyncGridToModel(oGrid, bPreserveColumnWidths);
		}

		internal static void ResyncWithGridHeld(BoundGrid oGrid, System.Action fnResync)
		{
			oGrid.BeginUpdate();
			try
			{
				fnResync();
			}
			finally
			{
				oGrid.EndUpdate();
			}
		}

		protected void ExpandTableBanners(params StyledGrid[] aoGrids)
		{
			StyledGrid.ExpandTableBanners(aoGrids);
		}

		/// <summary>
		/// The model was replaced or reloaded.
		/// </summary>
		protected void NotifyModelResync(bool bResyncCurrentPanel)
		{
			if(Dispatcher != null)
				Dispatcher.NotifyModelResync(bResyncCurrentPanel);
		}

		/// <summary>
		/// Collapses (bHide) or shows panel 1 or 2 of a split container.
		/// </summary>
		protected void HideSplitterPanel(SplitContainer oSplitter, int iPanel, bool bHide)
		{
			if(iPanel == 1)
				oSplitter.Panel1Collapsed = bHide;
			else
				oSplitter.Panel2Collapsed = bHide;
		}

		/// <summary>
		/// True when the user cancels deleting a grid row; asked only when the preferences say so.
		/// </summary>
		protected bool VerifyGridRowDelete(StyledGrid oGrid)
		{
			return CancelGridRowDelete(oGrid);
		}

		internal static bool CancelGridRowDelete(Control oOwner)
		{
			return SessionPreferences != null && SessionPreferences.ConfirmRowDelete
				&& DialogResult.Cancel == MessageBox.Show(oOwner, CysaRo.LocalizedStrings.SR.ConfirmXBoxDelete, CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// True when the item may be removed: it is used nowhere, or the user agrees after seeing
		/// where it is used.
		/// </summary>
		protected bool ConfirmRemove(int iUsageCount, string sUsage)
		{
			if(iUsageCount == 0)
				return true;
			return DialogResult.Yes == MessageBox.Show(this, CysaRo.LocalizedStrings.SR.ConfirmUsageText + "\n\n" + sUsage, CysaRo.LocalizedStrings.SR.ConfirmUsageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Resyncs the panel when it is showing.
		/// </summary>
		public void Resync()
		{
			if(m_bIsShowing)
			{
				ResyncToModel();
				ResyncChildControls(this);
				ResyncChildControlsCompleted();
				// laid out again for what it now shows, here and in OnActivated (the shown panel's
				// grids sized in its layout keep the rows shown before otherwise, as ComtradePanel's
				// when another step comes, or when the step tab brings back the playback panel)
				PerformLayout();
			}
		}
		#endregion

		#region Undo and redo
		/// <summary>
		/// Records a change just made: it goes on the undo stack and the redo stack is emptied.
		/// The panels pass null for a change they record no action for (a find, a plan enabled).
		/// </summary>
		public void DoAction(UndoRedoAction oAction)
		{
			if(oAction == null)
				return;
			oAction.Act(UndoRedoAction.EUndoRedoAction.Initial);
			if(!SupportsUndoRedo)
				return;
			m_cUndoStack.Push(oAction);
			m_cRedoStack.Clear();
			UpdateUndoRedoUI();
		}

		public void Undo()
		{
			if(m_cUndoStack.Count == 0)
				return;
			UndoRedoAction oAction = m_cUndoStack.Pop();
			oAction.Act(UndoRedoAction.EUndoRedoAction.Undo);
			m_cRedoStack.Push(oAction);
			AfterUndoRedo(oAction);
		}

		public void Redo()
		{
			if(m_cRedoStack.Count == 0)
				return;
			UndoRedoAction oAction = m_cRedoStack.Pop();
			oAction.Act(UndoRedoAction.EUndoRedoAction.Redo);
			m_cUndoStack.Push(oAction);
			AfterUndoRedo(oAction);
		}

		private void AfterUndoRedo(UndoRedoAction oAction)
		{
			if(!oAction.SuppressNotify && Dispatcher != null)
				Dispatcher.NotifyModelChanged(false);
			if(oAction.RequiresFullResync)
				ResyncToModel();
			UpdateUndoRedoUI();
		}

		public void ClearStacks()
		{
			m_cUndoStack.Clear();
			m_cRedoStack.Clear();
			UpdateUndoRedoUI();
		}

		protected void ResetActionStacks()
		{
			ClearStacks();
		}

		private void UpdateUndoRedoUI()
		{
			IUndoRedoUI oUI = TopLevelControl as IUndoRedoUI;
			if(oUI != null && m_bIsShowing)
				oUI.SetUndoRedoButtons(CanUndo ? m_cUndoStack.Peek().Description : null, CanRedo ? m_cRedoStack.Peek().Description : null);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(SupportsUndoRedo && keyData == (Keys.Control | Keys.Z))
			{
				Undo();
				return true;
			}
			if(SupportsUndoRedo && keyData == (Keys.Control | Keys.Y))
			{
				Redo();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion
	}
}
