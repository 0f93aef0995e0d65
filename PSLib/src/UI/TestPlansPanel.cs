/*
 * Shows the test plans of the open relay file in gridPlans, one row per descriptor from grid row 4
 * on. gridHeader above it shows the relay name and package path, and the small gridOverlay holds a
 * hide-disabled checkbox. ResyncToModel reloads m_cTestPlanDescriptors from the relay's IOHelper
 * and rebuilds all three grids through ResyncGridToModel; everywhere, grid row r maps to
 * descriptor index r - 4. Cell edits arrive in CellChanged, which writes them into the underlying
 * plan and wraps them in swap, insert/delete or move undo actions handed to DoAction. Clicks, keys
 * and selection changes all route through OpenPlanAtRow, which asks PSDispatcher to open the plan
 * and refreshes its cached descriptor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.UI.OuterTabPanels;
using Obsaro.Util;
using Obsaro.UI.Grid;
using Obsaro.UI;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using System.Drawing;
using Obsaro.FormulaEngine;
using Obsaro.UI.Formula;

using PSDispatcher = Obsaro.PSLib.UI.PSDispatcher;

namespace Obsaro.PSLib.UI
{
	public partial class TestPlansPanel : PSLeafPanelBase, ICellChangeListener
	{
		#region Class Members

		/// <summary>
		/// Row 1 is the banner and rows 2–3 hold the covered column headers, so the first plan sits
		/// in row 4. The plan index is grid row minus 4; for example, row 6 is plan 2.
		/// </summary>
		private const int s_ixRow1stPlan = 4;	// counting column headers and 1-based indexing

		// Grid column indices
        private const int BNR = 1;
		private const int HDR = 2;
		/// <summary>
		/// SEL is the marker column set in InitializeGrids; clicking it opens the plan (see
		/// gridPlans_CellClick).
		/// </summary>
		private const int SEL = 1;
		/// <summary>
		/// INS holds the per-row insert buttons that raise INSERT_PLAN. Header row 3 carries one as
		/// well, for inserting before the first plan.
		/// </summary>
		private const int INS = 2;
		/// <summary>
		/// NUM cells are item-number buttons that pop up m_oMenuMoveItem.
		/// </summary>
		private const int NUM = 3;
		private const int NAM = 4;
		private const int EBL = 5;
		private const int COM = 6;
		private const int CNT = 7;
		private const int GRP = 8;
		private const int RUN = 9;
		/// <summary>
		/// P_F is an image cell whose index comes from the descriptor's TestPlanStatus.
		/// </summary>
		private const int P_F = 10;
		private const int CPL = 11;
		private const int DUE = 12;
		/// <summary>
		/// ICO shows a circle image for due dates; AdjustTestDueVisibility hides it together with
		/// DUE.
		/// </summary>
		private const int ICO = 13;
		private const int CRE = 14;
		private const int MOD = 15;
		private const int ERR = 16;
		private const int WON = 17;
		/// <summary>
		/// DEL holds the removable button that raises DELETE_PLAN.
		/// </summary>
		private const int DEL = 18;

		// Edit hint bits that place new plans at the end
		private const int APPEND_HINTS = 200;

		/// <summary>
		/// Zero-based index of the plan last opened through OpenPlanAtRow, or -1 when none is open.
		/// ResyncToModel uses it to refresh that one descriptor.
		/// </summary>
		private int m_ixSelectedPlan = -1;
		/// <summary>
		/// Grid row whose insert button last opened the add-plan menu; popupMenuAddTestPlan_Click
		/// reads it when it builds the insert action.
		/// </summary>
		private int m_ixCurrentRow = -1;

		/// <summary>
		/// Rebuilt on every ResyncToModel; row tags and cell bindings in gridPlans refer to these
		/// same descriptor objects.
		/// </summary>
		private List<TestPlanDescriptor> m_cTestPlanDescriptors;
		
		/// <summary>
		/// These strings are used both as button binding names and as the sDataMember values that
		/// CellChanged switches on.
		/// </summary>
		private const string INSERT_PLAN = "InsertPlan";
		private const string DELETE_PLAN = "DeletePlan";
		private const string SHOW_ERRORS = "ShowErrors";

		/// <summary>
		/// Both menus are built lazily: the move menu on the first ResyncToModel, the add menu on
		/// the first insert-button click.
		/// </summary>
		private PopupMenu m_oMenuAddTestPlan;
		private PopupMenu m_oMenuMoveItem;
		/// <summary>
		/// Set by CurrentCellKeyDown so that the KeyDown that follows can tell whether Enter only
		/// ended an active cell edit.
		/// </summary>
		private bool m_bWasActiveCurrentCell;
		/// <summary>
		/// Grid that raised the last INSERT_PLAN; it is passed on to the insert action.
		/// </summary>
		private BoundGrid m_oCurrentSrcGrid;

		#endregion Class Members

		#region Constructors and Initializers

		public TestPlansPanel()
		{
			// InitializeComponent must run first, because InitializeGrids and InitializeLiterals
			// configure the controls it creates.
			InitializeComponent();
			InitializeGrids();
			InitializeLiterals();
			Dock = DockStyle.Fill;
			lnkShowErrors.Click += new EventHandler(lnkShowErrors_Click);

			gridPlans.CellClick += new GridCellClickEventHandler(gridPlans_CellClick);
			gridPlans.CellDoubleClick += new GridCellClickEventHandler(gridPlans_CellDoubleClick);
			gridPlans.SelectedRowChanged += new SelectedRowChangedEventHandler(gridPlans_SelectedRowChanged);
			gridPlans.SelectionChanged += new GridSelectionChangedEventHandler(gridPlans_SelectionChanged);
			gridPlans.KeyDown += new KeyEventHandler(gridPlans_KeyDown);
			gridPlans.CurrentCellKeyDown += new KeyEventHandler(gridPlans_CurrentCellKeyDown);
			gridPlans.CheckBoxClick += new GridCellClickEventHandler(gridPlans_CheckBoxClick);

			// The no-file label starts hidden and is brought in front of the grids; ResyncToModel
			// shows it when the dispatcher has no file.
			lblNoFile.Visible = false;
			lblNoFile.BringToFront();
		}

		public void OpenSelectedTestPlan()
		{
            // Only plan rows open; header rows and -1 are ignored here.
            if (gridPlans.SelectedRow >= s_ixRow1stPlan)
            {
                OpenPlanAtRow(gridPlans.SelectedRow, true);
            }
		}

		public bool HasSelectedPlans
		{
			// Counts the selected rows in gridPlans, including any header rows.
			get { return gridPlans.SelectedRows.Count > 0; }
		}

		#endregion Constructors and Initializers

		#region Form Events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// After loading, gridPlans sizes against pnlCenter instead of the panel set in the
			// designer.
			gridPlans.SizingParent = pnlCenter;
			ExpandTableBanners(gridPlans, gridOverlay);
			// The overlay is aligned with the top of gridPlans and raised above it, so the
			// checkbox sits on the banner row.
			gridOverlay.Top = gridPlans.Top;
			gridOverlay.BringToFront();
		}
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Keeps the overlay's right edge 35 px inside gridPlans on every layout; for example,
			// gridPlans.Right 1257 and an overlay width of 208 give Left 1014.
			gridOverlay.Left = gridPlans.Right - gridOverlay.Width - 35;
		}

		#endregion Form Events

		#region Other Event Handlers

		public override void OnActivated()
		{
			base.OnActivated();
			gridPlans.Focus();
            // Reapplies the grid's current selection; SelectPlanAtRow turns any header row into
            // -1.
            if (gridPlans.SelectedRow >= 0)
            {
                SelectPlanAtRow(gridPlans.SelectedRow);
            }
		}

		private void gridPlans_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
		{
			// A row change opens the plan but keeps the current tab (bChangeTab is false).
			OpenPlanAtRow(e.NewRow, false);
		}

		private void gridPlans_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
		{
            // The dispatcher's multi-select list is cleared and refilled from the row tags that
            // ResyncPlansGrid stores in hidden column 0, so it follows the grid selection.
            PSDispatcher.MultiSelectPlansList.Clear();
			foreach (int row in gridPlans.SelectedRows)
			{
                PSDispatcher.MultiSelectPlansList.Add((TestPlanDescriptor)gridPlans[row, 0].Tag);
			}

			((OuterTabPanelBase)Dispatcher.MainForm.FindOuterTabPanelBySelector(EPSMainTabs.Device)).HintControls[1].Enabled = (gridPlans.SelectedRows.Count == 1);
		}

		private void gridPlans_CellClick(object sender, GridCellClickEventArgs e)
		{
			// Column 1 is SEL. Plan rows open with a tab switch; for a header row, OpenPlanAtRow
			// closes the open plan, if there is one.
			if (e.ColIndex == 1)
			{
				OpenPlanAtRow(e.RowIndex, true);
			}
		}
		private void gridPlans_CheckBoxClick(object sender, GridCellClickEventArgs e)
		{
			// Only the Enabled checkboxes of plan rows are handled; header rows pass through.
			if (e.ColIndex == EBL && e.RowIndex >= s_ixRow1stPlan)
			{
				// The new value is the inverse of the flag cached in the descriptor.
				bool bNewEnabledValue = !m_cTestPlanDescriptors[e.RowIndex - s_ixRow1stPlan].PlanEnabled;

				TestPlanDescriptor oPlanDescriptor = m_cTestPlanDescriptors[e.RowIndex - s_ixRow1stPlan];
				// OpenTestPlan returns the in-memory plan, loading it first if needed, so that its
				// Enabled value can be changed.
				ProtectionSuiteTestPlan oTestPlan = m_oRelay.IOHelper.OpenTestPlan(oPlanDescriptor);

				oTestPlan.Enabled.CurrentValue = bNewEnabledValue;

				// The grid cell is refreshed directly and the row is greyed or hidden; the click
				// is then cancelled so that the grid does not toggle the checkbox a second time.
				gridPlans.RefreshBinding(e.RowIndex, e.ColIndex, bNewEnabledValue);
				SetRowDisabled(e.RowIndex, !oTestPlan.Enabled.CurrentValue);

				e.Cancel = true;
			}
		}
		private void gridPlans_CellDoubleClick(object sender, GridCellClickEventArgs e)
		{
			OpenPlanAtRow(e.RowIndex, true);
		}

		private void gridPlans_CurrentCellKeyDown(object sender, KeyEventArgs e)
		{
		    // Records whether a cell editor was active before this key, for gridPlans_KeyDown.
		    m_bWasActiveCurrentCell = this.gridPlans.CurrentCell.IsActive;
		}

		private void gridPlans_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter opens the selected plan only when it did not just finish an active cell edit.
			// The flag is cleared afterwards so that it applies to one key only.
			if ((e.KeyCode == Keys.Enter) && (gridPlans.SelectedRow >= s_ixRow1stPlan) && (!m_bWasActiveCurrentCell))
			{
				OpenPlanAtRow(gridPlans.SelectedRow, true);
			}
            m_bWasActiveCurrentCell = false;
		}

		#endregion Other Event Handlers

		#region Popup Menus

		private void popupMenuAddPlan_BeforePopup(object sender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
		{
			ParentBarItem menu = m_oMenuAddTestPlan.ParentBarItem;
			int ixTag = (int)menu.Tag;
			int count = menu.Items.Count;
			// The last four menu items are two copy items followed by two clipboard items; for
			// example, with 10 items, items 6 and 7 are the copy items and 8 and 9 the clipboard
			// items.
			int ixInsert = count - 1 - 3;
            int ixTag2 = (int)menu.Tag;
            // The copy items need at least one plan and a menu tag of 0 or more; the header-row
            // insert button yields a tag of -1, which disables them.
            menu.Items[ixInsert].Enabled = menu.Items[ixInsert + 1].Enabled = ((m_oRelay.IOHelper.TestPlanCount > 0) && (ixTag2 >= 0));

			// The copy captions switch to the plural form when more than one plan is selected.
			bool bIsPlural = PSDispatcher.MultiSelectPlansList.Count > 1;
            menu.Items[ixInsert++].Text = bIsPlural ? Obsaro.F6.LocalizedStrings.SR.AddPlanMenu_InsertCopy_pl : Obsaro.F6.LocalizedStrings.SR.AddPlanMenu_InsertCopy;
			menu.Items[ixInsert++].Text = bIsPlural ? Obsaro.F6.LocalizedStrings.SR.AddPlanMenu_AppendCopy_pl : Obsaro.F6.LocalizedStrings.SR.AddPlanMenu_AppendCopy;

			// The clipboard items are enabled only while the clipboard holds a test plan; their
			// captions go plural when it holds several.
			menu.Items[ixInsert].Enabled = menu.Items[ixInsert + 1].Enabled = ClipboardHelper.ClipboardContainsTestPlan;

			bIsPlural = ClipboardHelper.IsMultiple;
			menu.Items[ixInsert++].Text = bIsPlural ? Obsaro.F6.LocalizedStrings.SR.AddPlanMenu_InsertClipboard_pl : Obsaro.F6.LocalizedStrings.SR.AddPlanMenu_InsertClipboard;
			menu.Items[ixInsert].Text = bIsPlural ? Obsaro.F6.LocalizedStrings.SR.AddPlanMenu_AppendClipboard_pl : Obsaro.F6.LocalizedStrings.SR.AddPlanMenu_AppendClipboard;
		}

		protected void popupMenuAddTestPlan_Click(object oSender, EventArgs e)
		{
			object oTag = ((BarItem)oSender).Tag;
			if (oTag != null)
			{
				// Proxies are ensured before any move or insert touches the relay's plan list.
				m_oRelay.EnsureProxies();

				// Move items with an EItemMove tag are handled here and applied straight through
				// IOHelper, without an undo action.
				if (oTag is EItemMove)
				{
					int ixPos = (int)m_oMenuAddTestPlan.ParentBarItem.Tag;
					// Up moves to the plan index minus 1 and Down to plus 1; To replaces the
					// result with the index chosen in the dialog.
					int ixDest = ixPos + ((EItemMove)oTag == EItemMove.Up ? -1 : 1);

					if ((EItemMove)oTag == EItemMove.To)
					{
						// The dialog opens at the screen position of the moved plan's Enabled
						// cell.
						Rectangle oRect = gridPlans.RangeInfoToRectangle(GridRangeInfo.Cell(ixPos + s_ixRow1stPlan, EBL));
						ixDest = Obsaro.UI.Shared.MoveToPositionDialog.Show(Dispatcher.MainForm, ixPos, m_cTestPlanDescriptors.Count, gridPlans.PointToScreen(oRect.Location));
						// A negative result from the dialog means it was cancelled, and nothing
						// moves.
						if (ixDest < 0)
						{
							return;
						}
					}
					// The grid is resynced only when IOHelper reports that the move took place.
					if (PSDispatcher.Relay.IOHelper.MovePlanAtTo(ixPos, ixDest))
					{
						NotifyModelChanged(true);
					}
					return;
				}
				
				// The tag holds the plan index of the row whose insert button was clicked, or -1
				// for the header row.
				int ixRow = (int)m_oMenuAddTestPlan.ParentBarItem.Tag;								//save the correct row
				int iStartRowCount = gridPlans.RowCount;
				// The plan-cache count taken before the edit lets NewEntries find the plans the
				// edit adds.
				int iStartCount = m_oRelay.IOHelper.CacheInfo.Count;

				EEditHint eHint = (EEditHint)oTag;
				// The edit action receives ixRow + 1, so the new plans go after the clicked plan.
				PSDispatcher.HandleEditAction(oSender, eHint, ixRow + 1);
				// Appended plans start at the old cache count; others start at ixRow + 1. For
				// example, with 5 plans, clicking plan 2 without append gives position 3.
				int ixPosition = ((long)eHint & (long)EEditHint.Append) > 0 ? iStartCount : ixRow + 1;

				// The action is built after the edit has already run; its NewEntry collects the
				// added plans through NewEntries.
				UndoRedoAction oAction = new TestPlanDescriptionInsertDeleteAction(m_oCurrentSrcGrid, m_ixCurrentRow, m_ixCurrentRow + 1, ixPosition, iStartCount, null, this);
				DoAction(oAction);

				// A selection is made only if the grid gained rows.
				if (gridPlans.RowCount > iStartRowCount)
				{
					// An append selects the last row (RowCount). Otherwise the first new plan's
					// row is selected, 4 + ixRow + 1; for example, ixRow 2 gives row 7.
					int ixSelect = IsAppend(eHint) ? gridPlans.RowCount : s_ixRow1stPlan + ixRow + 1;	
					SelectPlanAtRow(ixSelect);

                    // ixRow below 0 means the insert came from the header row, so the tab state is
                    // adjusted as well.
                    if (ixRow < 0)
                    {
                        PSDispatcher.AdjustTabDynamics();
                    }
				}
			}
		}

		private bool IsAppend(EEditHint eHint)
		{
			// True when eHint shares any bit with APPEND_HINTS; used only to choose which row to
			// select after an insert.
			return (((int)eHint & APPEND_HINTS) != 0);
				
		}

		private void moveItemMenu_BeforePopup(object oSender, System.ComponentModel.CancelEventArgs e)
		{
			// With fewer than two plans there is nothing to move, so the menu is cancelled.
			if (m_cTestPlanDescriptors.Count < 2)
			{
				e.Cancel = true;
				return;
			}
			// The tag holds the selected plan's index; moveItemMenu_Click reads it as the source
			// position.
			m_oMenuMoveItem.ParentBarItem.Tag = gridPlans.SelectedRow - s_ixRow1stPlan;
			// Up is disabled on the first plan row; Down stays enabled until the last row, whose
			// index equals RowCount.
			m_oMenuMoveItem.ParentBarItem.Items[(int)EItemMove.Up].Enabled = gridPlans.CurrentCell.RowIndex > s_ixRow1stPlan;
			m_oMenuMoveItem.ParentBarItem.Items[(int)EItemMove.Down].Enabled = gridPlans.CurrentCell.RowIndex < gridPlans.RowCount;
			// To needs at least three plans.
			m_oMenuMoveItem.ParentBarItem.Items[(int)EItemMove.To].Enabled = m_cTestPlanDescriptors.Count > 2;
		}

		private void moveItemMenu_Click(object oSender, EventArgs e)
		{
			EItemMove eMove = (EItemMove)(((BarItem)oSender).Tag);
			int ixPosition = (int)m_oMenuMoveItem.ParentBarItem.Tag;
			// The same Up/Down arithmetic as in popupMenuAddTestPlan_Click. Here, however, the
			// move goes through an undo action.
			int ixDest = ixPosition + (eMove == EItemMove.Up ? -1 : 1);

			if (eMove == EItemMove.To)
			{
				Rectangle oRect = gridPlans.RangeInfoToRectangle(GridRangeInfo.Cell(ixPosition + s_ixRow1stPlan, EBL));
				ixDest = Obsaro.UI.Shared.MoveToPositionDialog.Show(Dispatcher.MainForm, ixPosition, m_cTestPlanDescriptors.Count, gridPlans.PointToScreen(oRect.Location));
				if (ixDest < 0)
				{
					return;
				}
			}
			
			// The action performs the move itself when DoAction acts on it.
			UndoRedoAction oAction = new TestPlansMoveItemAtToAction(ixPosition, ixDest, this);
			DoAction(oAction);
		}

		#endregion Popup Menus

        private void lnkShowErrors_Click(object sender, EventArgs e)
		{
            FormulaErrorSummaryDialog dlg = new FormulaErrorSummaryDialog();
            // The dialog lists the formula errors of the relay and of the dispatcher's current
            // plan; afterwards the error label is recomputed.
            dlg.RefreshErrorList(PSDispatcher, GetAllFormulaErrorsInTestPlan(m_oRelay, base.PSDispatcher.TestPlan));
            dlg.ShowDialog(this.TopLevelControl);
            dlg.Dispose();
            UpdateFormulaErrorDisplay();
		}

		#region OVERRIDES

		protected override void ResyncToModel()
		{
			// The move menu must exist before ResyncPlansGrid binds it to the NUM cells.
			if (m_oMenuMoveItem == null)
				BuildMoveItemPopupMenu();
			// A different relay makes the existing undo and redo stacks meaningless, so they are
			// reset.
			if (m_oRelay != PSDispatcher.Relay)
			{
				base.ResetActionStacks();
			}
			// Computed before m_oRelay is updated, so it is true only on the first sync with a
			// relay.
			bool isInitialUpdate = m_oRelay != base.PSDispatcher.Relay;
			m_oRelay = PSDispatcher.Relay;
			PSDispatcher.PSMainForm.AdjustTabsEnabled();
			// With no file open, only the label is shown and the grids are left as they are.
			if (PSDispatcher.IsEmpty)
			{
				lblNoFile.Visible = true;
				return;
			}
			lblNoFile.Visible = false;
			if (PSDispatcher.PackagePath != null)
			{
				string sRelayPath = PSDispatcher.PackagePath;
			}
			// The descriptors are reloaded; only the previously opened plan, if it is still in
			// range and loaded, gets a fresh descriptor.
			m_cTestPlanDescriptors = m_oRelay.IOHelper.GetTestPlanDescriptors();
			if ((m_ixSelectedPlan >= 0) && (m_ixSelectedPlan < m_cTestPlanDescriptors.Count) && m_oRelay.IOHelper.IsTestPlanLoaded(m_ixSelectedPlan))
			{
				m_cTestPlanDescriptors[m_ixSelectedPlan] = m_oRelay.IOHelper.RefreshPlanDescriptorAt(m_ixSelectedPlan);
			}
			// Clears the header grid's selection before the header grid is rebuilt.
			gridHeader.SelectRow(-1);
			// The header and plan grids are resynced with their column widths kept; the overlay is
			// resynced with false.
			ResyncSingleGridToModel(gridHeader, true);
			ResyncSingleGridToModel(gridPlans, true);
			ResyncSingleGridToModel(gridOverlay, false);
			UpdateFormulaErrorDisplay();
			// The plan count is taken here so that the Open hint button is enabled only when plans
			// exist.
			int ixSelect = m_cTestPlanDescriptors.Count;
			if (isInitialUpdate)
			{
				// The first sync selects the first plan, or none. Later syncs select the
				// dispatcher's current plan.
				m_ixSelectedPlan = m_cTestPlanDescriptors.Count > 0 ? 0 : -1;
			}
			else
			{
				m_ixSelectedPlan = m_oRelay.IOHelper.TestPlanIndexOf(PSDispatcher.TestPlan);
			}
			// An index of -1 gives row 3, which SelectPlanAtRow turns into no selection.
			SelectPlanAtRow(s_ixRow1stPlan + m_ixSelectedPlan);
			GetHintButtonOpen().Enabled = ixSelect > 0;
			// Repeats the OnLayout placement, because the rebuilt grid may have changed width.
			gridOverlay.Left = (gridPlans.Right - gridOverlay.Width) - 35;
		}

		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
			// Only a global change to the SuppressTestDueInfo preference matters here.
			if ((e.Hint == EPreferenceHint.Global) && e.IsItemEqual(Obsaro.F6.Preferences.EPreferenceItemF6.SuppressTestDueInfo))
			{
				AdjustTestDueVisibility();
			}
		}

		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Dispatch by grid instance; any grid other than the header and overlay grids is
			// rebuilt as the plans grid.
			if (oGrid == gridHeader)
			{
				ResyncHeadersGrid();
			}
			else if (oGrid == gridOverlay)
			{
				ResyncOverlayGrid();
			}
			else
			{
				ResyncPlansGrid();
			}
		}

		private void ResyncHeadersGrid()
		{
			// Name cell
			gridHeader.SetTextBinding(1, 2, this, null, m_oRelay.OldNameplates.Relay, "Name");

			// Created cell
			SetCreateInfoCell(gridHeader, 1, 3, m_oRelay.ChangeInfo.DateCreated_utc, m_oRelay.ChangeInfo.CreatedBy, true);

			// Relay path
			gridHeader.SetCellValue(2, 2, PSDispatcher.PackagePath);
			// The full path goes into the tooltip because the cell trims it with a path ellipsis.
			gridHeader.SetCellTipText(2, 2, PSDispatcher.PackagePath);
			gridHeader.SetTextTrimming(StringTrimming.EllipsisPath, false, GridRangeInfo.Cell(2, 2));
		}

		private void ResyncOverlayGrid()
		{
			// The overlay checkbox is made editable again and given the background of its label
			// cell.
			gridOverlay.SetCellReadOnly(1, 1, false);
			gridOverlay.SetCellDisabled(1, 1, false);
			gridOverlay[1, 1].Interior = gridOverlay[1, 2].Interior;
		}

		private void ResyncPlansGrid()
		{
			// Cutting the grid back to 3 rows removes every old plan row but keeps the header row
			// that holds the insert button.
			gridPlans.RowCount = s_ixRow1stPlan - 1;			// pull in the Add Test Plans row

			int iTestPlansCount = m_cTestPlanDescriptors.Count;
			// With no plans, the grid keeps only its header rows.
			if (iTestPlansCount <= 0)
			{
				return;
			}

			// Add the test plans
			int ixLast = (gridPlans.RowCount += iTestPlansCount);	// add # of Test Plans rows
			gridPlans.SetBaseStyle(EGridBaseStyle.ReadOnlyCentered, GridRangeInfo.Cells(s_ixRow1stPlan, NAM, ixLast, NAM));
			gridPlans.SetBaseStyle(EGridBaseStyle.Check, GridRangeInfo.Cells(s_ixRow1stPlan, EBL, ixLast, EBL));
			// CNT..DUE covers columns 7 to 12, and CRE..ERR below covers columns 14 to 16.
			gridPlans.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stPlan, CNT, ixLast, DUE));
			gridPlans.SetBaseStyle(EGridBaseStyle.ReadOnlyCentered, GridRangeInfo.Cells(s_ixRow1stPlan, WON, ixLast, WON));
			gridPlans.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stPlan, CRE, ixLast, ERR));

			gridPlans.MakeImageCells(GridRangeInfo.Cells(s_ixRow1stPlan, P_F, ixLast, P_F), GeneralImagesHelper.PassFailImageList, -1);
			gridPlans.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Cells(s_ixRow1stPlan, RUN, ixLast, ERR));

			for (int ixRow = 0; ixRow < iTestPlansCount; ixRow++)
			{
				int ixGridRow = s_ixRow1stPlan + ixRow;
				TestPlanDescriptor oPlanDescriptor = m_cTestPlanDescriptors[ixRow];
				
				// The descriptor tag in column 0 is what gridPlans_SelectionChanged reads back.
				gridPlans[ixGridRow, 0].Tag = oPlanDescriptor;
				// This button's binding carries ixRow + 1, but CellChanged computes the insert
				// index from the grid row.
				gridPlans.SetButtonBinding(ixGridRow, INS, this, ixRow + 1, ECustomCellModel.Button, INSERT_PLAN);
				gridPlans.SetItemNumberBtnPopup(ixGridRow, NUM, this, ixRow, m_oMenuMoveItem, ixRow);
				gridPlans.SetTextBinding(ixGridRow, NAM, this, null, oPlanDescriptor, "Name");
				gridPlans.SetCellValue(ixGridRow, CNT, oPlanDescriptor.TestCount);
				gridPlans.SetCheckBoxBinding(ixGridRow, EBL, this, oPlanDescriptor, oPlanDescriptor, "PlanEnabled");
				// Group numbers are 1-based in the grid, spin between 1 and 999, and are validated
				// against the same range.
				gridPlans.MakeSpinCell(ixGridRow, GRP, 1, 999, oPlanDescriptor.SettingsGroupNumber, 1, true);
                gridPlans.SetIntegerBinding(ixGridRow, GRP, this, null, oPlanDescriptor, "SettingsGroupNumber", "#");
                gridPlans.SetMinMaxValidation(ixGridRow, GRP, Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Grp, string.Empty, 1, 999);

                gridPlans.SetTextBinding(ixGridRow, COM, this, null, oPlanDescriptor, "Comments");
				gridPlans.SetCellTimestamp(ixGridRow, RUN, oPlanDescriptor.DateLastRun_utc);
				gridPlans.SetCellTimestamp(ixGridRow, CPL, oPlanDescriptor.DateLastCompliantRun_utc);
				gridPlans.SetCellTimestamp(ixGridRow, DUE, oPlanDescriptor.TestDue_utc);
				SetModInfoCell(gridPlans, ixGridRow, MOD, oPlanDescriptor.ChangeInfo.DateModified_utc, oPlanDescriptor.ChangeInfo.ModifiedBy, false);
				SetCreateInfoCell(gridPlans, ixGridRow, CRE, oPlanDescriptor.ChangeInfo.DateCreated_utc, oPlanDescriptor.ChangeInfo.CreatedBy, false);

				gridPlans.SetImageIndex(ixGridRow, P_F, (int)oPlanDescriptor.TestPlanStatus);
				gridPlans.MakeImageCell(ixGridRow, ICO, GeneralImagesHelper.CircleImageList, -1);
				// Overdue plans (negative months) get image 0 and plans due in under 3 months get
				// image 1. Any other plan keeps the -1 set by MakeImageCell; for example, due in 2
				// months gives 1, due in 5 gives -1.
				int iMonthCount = DateHelper.MonthsUntil(oPlanDescriptor.TestDue_utc);
				if (iMonthCount < 0)
				{
					gridPlans.SetImageIndex(ixGridRow, ICO, 0);		// red circle
				}
				else if (iMonthCount < 3)
				{
					gridPlans.SetImageIndex(ixGridRow, ICO, 1);		// yellow circle
				}

				int iErrors = oPlanDescriptor.TotalErrorCount;
				// Only rows that have errors get the SHOW_ERRORS hyperlink; the count is written
				// in every row.
				if (iErrors > 0)
				{
					gridPlans.SetButtonBinding(ixGridRow, ERR, this, null, ECustomCellModel.Hyperlink, SHOW_ERRORS);
				}
				gridPlans.SetCellValue(ixGridRow, ERR, iErrors);
				gridPlans.SetTextBinding(ixGridRow, WON, this, null, oPlanDescriptor, "WorkOrderNumber");
					
				gridPlans.SetButtonBinding(ixGridRow, DEL, this, ixRow, oPlanDescriptor, null, ECustomCellModel.Removable, null, DELETE_PLAN);

				// Enabled rows keep the default colour; only disabled plans are greyed, and hidden
				// if the preference says so.
				if (!oPlanDescriptor.PlanEnabled)
				{
					SetRowDisabled(ixGridRow, true);
				}
			}

			// Reapplies the due-column visibility after the rebuild.
			AdjustTestDueVisibility();
		}

		private void SetRowDisabled(int ixRow, bool bDisabled)
		{
			// The whole row turns gray when disabled and black otherwise.
			gridPlans.SetCellForecolor(bDisabled ? Color.Gray : Color.Black, GridRangeInfo.Row(ixRow));
            if (ProtSuite.SessionF6Preferences.HideDisabledTestPlans)
            {
				// Rows are hidden or shown only while HideDisabledTestPlans is set; with the
				// preference off, hidden rows are left unchanged.
				gridPlans.HideRows[ixRow] = bDisabled;
            }
		}

		#endregion OVERRIDES

		#region ICellChangeListener implementation

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			bool bResyncingRequired = false;
			UndoRedoAction oAction = null;
			TestPlanDescriptor oDescriptor = oDataSource as TestPlanDescriptor;
			// For the text columns, the descriptor's current value is pushed into the plan, and
			// the action keeps oOldValue so that undo can swap it back.
			if (ixColumn == NAM)
			{
				TestPlanSwap(NAM, oDescriptor.Name, oDescriptor);
				oAction = new TestPlanSwapAction(NAM, (string)oOldValue, oDescriptor, this);
			}
			else if (ixColumn == WON)
			{
				TestPlanSwap(WON, oDescriptor.WorkOrderNumber, oDescriptor);
				oAction = new TestPlanSwapAction(WON, (string)oOldValue, oDescriptor, this);
			}
			else if (ixColumn == COM)
			{
				TestPlanSwap(COM, oDescriptor.Comments, oDescriptor);
				oAction = new TestPlanSwapAction(COM, (string)oOldValue, oDescriptor, this);
			}
			else
			{
				// Every non-text column leads to a full grid resync.
				bResyncingRequired = true;
				switch (sDataMember)
				{
					case "SettingsGroupNumber":
                        // The grid shows 1-based group numbers while the model uses 0-based
                        // indexes; for example, 3 becomes index 2.
                        GroupSettingSwap((int)oNewValue - 1, (TestPlanDescriptor)oDataSource);
						oAction = new GroupSettingSwapAction((int)oOldValue - 1, (TestPlanDescriptor)oDataSource, this);
						break;

					// Shows the error dialog, then refreshes the plans grid and the count, and
					// returns before any action is recorded.
					case SHOW_ERRORS:
                        FormulaErrorSummaryDialog dlg = new FormulaErrorSummaryDialog();
                        dlg.RefreshErrorList(PSDispatcher, GetAllFormulaErrorsInTestPlan(m_oRelay, base.PSDispatcher.TestPlan));
                        dlg.ShowDialog(this.TopLevelControl);
                        dlg.Dispose();
                        ResyncSingleGridToModel(gridPlans, false);
                        UpdateFormulaErrorDisplay();
						return;

					case INSERT_PLAN:
						if (m_oMenuAddTestPlan == null)
							BuildPopupMenuAddTestPlan();
						// Saves the plan index, the grid and the row for
						// popupMenuAddTestPlan_Click; for example, the header button on row 3
						// stores -1.
						m_oMenuAddTestPlan.ParentBarItem.Tag = ixRow - s_ixRow1stPlan;	// save ixRow for menu handling
						m_oCurrentSrcGrid = oSrcGrid;
						m_ixCurrentRow = ixRow;
						gridPlans.ShowPopupMenu(ixRow, ixColumn, m_oMenuAddTestPlan);
						return;

					case DELETE_PLAN:
						// The delete runs only when VerifyGridRowDelete returns false.
						if (!VerifyGridRowDelete(oSrcGrid))
						{
							int ixSelectedRow = gridPlans.SelectedRow;		// store until cell edit completed
							// Picks the next selection when the selected row is deleted. For
							// example, with RowCount 8, deleting row 6 selects 7 and deleting row
							// 8 selects 7; deleting row 4 when it is the only plan leaves -1.
							if (ixSelectedRow == ixRow)						// deleting an active table, find a new one
							{
								if (ixSelectedRow < gridPlans.RowCount)		// if not last row, select next row
								{
									++ixSelectedRow;
								}
								else if (ixSelectedRow > s_ixRow1stPlan)	// else, if we can decrement
								{
									--ixSelectedRow;						// select previous row
								}
								else 
								{
									ixSelectedRow = -1;						// else nothing left to select
								}
							}

							// The holder records everything needed to undo the delete: descriptor,
							// proxy position, formula parent, plan, cache info and proxy.
							TestPlanCacheInfo oInfo = m_oRelay.IOHelper.FindTestPlanDescriptor(oDescriptor.InnerPath);
							TestPlanProxy oProxy = oInfo.Plan.GetProxy();
							int ixPosition = m_oRelay.TestPlanProxies.IndexOf(oProxy);
							FormulaContext oParent = oInfo.Plan.FormulaContext.Parent;
							TestPlanActionHolder oHolder = new TestPlanActionHolder(oDescriptor, ixPosition, oParent, oInfo.Plan, oInfo, oProxy);
							List<TestPlanActionHolder> cHolders = new List<TestPlanActionHolder>() { oHolder };
							// Position and cache count are -1 because a delete takes its holders
							// from cHolders and never calls NewEntries.
							oAction = new TestPlanDescriptionInsertDeleteAction(oSrcGrid, ixRow, ixSelectedRow, -1, -1, cHolders, this);
							DoAction(oAction);

							// The Open hint button stays enabled only if a plan row is still
							// selected.
							GetHintButtonOpen().Enabled = (ixSelectedRow >= s_ixRow1stPlan);
						}
						return;

					case "PlanEnabled":	//EBL:
						{
							// The plan is loaded if necessary, and its Enabled value is set from
							// the checkbox.
							ProtectionSuiteTestPlan oTestPlan = m_oRelay.IOHelper.OpenTestPlan(oDescriptor);
							oTestPlan.Enabled.CurrentValue = (bool)oNewValue;
							// When this index matches the current plan's SelectedTestIndex, the
							// selection moves on to an enabled plan.
							if (PSDispatcher.TestPlan.SelectedTestIndex == ixRow - s_ixRow1stPlan)
							{
								SelectNextEnabledPlan(ixRow - s_ixRow1stPlan);
							}
							((PSMainForm)base.Dispatcher.MainForm).UpdateTestNavigator(PSDispatcher.TestPlan);
							SetRowDisabled(ixRow, !oTestPlan.Enabled.CurrentValue);
						}
						break;
					
					// Produces no action; it only falls through to the resync below.
					case "HideDisabledTests":
						break;
				}
				bResyncingRequired = true;
			}
			
			// oAction is still null on the PlanEnabled and HideDisabledTests paths.
			DoAction(oAction);
			NotifyModelChanged(bResyncingRequired);
		}

		#endregion ICellChangeListener implementation

		#region Helper methods

		// When a plan is disabled, and the current plan happens to have
        // been the "leader" plan, we want to move the leader to the next
		// available (enabled) plan. This is what this function accomplishes.
		//
		private void SelectNextEnabledPlan(int ixSeed)
		{
			// The search starts at ixSeed, runs to the end, then wraps to the start. For example,
			// with 4 plans and seed 2, plans 2, 3, 0 and 1 are checked in that order.
			for (int ixPlan = ixSeed; ixPlan < m_cTestPlanDescriptors.Count; ixPlan++)
			{
				if (m_cTestPlanDescriptors[ixPlan].PlanEnabled)
				{
					SelectPlanAtRow(ixPlan + s_ixRow1stPlan);
					return;
				}
			}
			for (int ixPlan = 0; ixPlan < ixSeed; ixPlan++)
			{
				if (m_cTestPlanDescriptors[ixPlan].PlanEnabled)
				{
					SelectPlanAtRow(ixPlan + s_ixRow1stPlan);
					return;
				}
			}
			// When no plan is enabled, the selection is cleared.
			SelectPlanAtRow(-1);
		}

		private void InitializeGrids()
		{
			gridPlans.BeginUpdate();
			// Row 0 and column 0 are Syncfusion's header row and column, and they are hidden in
			// all three grids.
			gridPlans.HideCols[0] = gridPlans.HideRows[0] = true;
			// The first three rows are frozen as header rows so that they stay in place above the
			// plans.
			gridPlans.HeaderRowCount = gridPlans.Rows.FrozenCount = s_ixRow1stPlan - 1;
			gridPlans.ColWidths[INS] = gridPlans.ColWidths[DEL] = 21;
			gridPlans.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth;
			gridPlans.ColWidths[ICO] = StylePreferences.GridButtonCellWidth;
			gridPlans.MarkerColumn = SEL;
			gridPlans.ForceVerticalFitToParent = true;

			// The header-row insert button; CellChanged turns its row 3 into plan index -1, so
			// plans inserted from it go to position 0.
			gridPlans.SetButtonBinding(s_ixRow1stPlan - 1, INS, this, 0, ECustomCellModel.Button, INSERT_PLAN);
			gridPlans.RowSelectionMode = EGridRowSelectionMode.SingleSelect;
			gridPlans.Properties.BackgroundColor = Color.AliceBlue;
			gridPlans.EndUpdate();

			gridHeader.BeginUpdate();
			gridHeader.HideCols[0] = gridHeader.HideRows[0] = true;
			gridHeader.ForceGridToExactSize = true;
			gridHeader.EndUpdate();

			gridOverlay.BeginUpdate();
			gridOverlay.HideCols[0] = gridOverlay.HideRows[0] = true;
			gridOverlay.ForceGridToExactSize = true;
			gridOverlay.RowSelectionMode = EGridRowSelectionMode.None;
			// The overlay checkbox is bound directly to the session preference that SetRowDisabled
			// reads.
			gridOverlay.SetCheckBoxBinding(1, 1, this, null, ProtSuite.SessionF6Preferences, "HideDisabledTestPlans");
            gridOverlay[1, 2].Borders.All = StyledGrid.s_oBorderNone;
			gridOverlay.EndUpdate();
		}

		private void InitializeLiterals()
		{
			// NAM - 1 is column 3, the banner cell that covers columns 3 to 17.
			gridPlans[1, NAM - 1].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Title;
			gridPlans[2, NAM].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Name;
			gridPlans[2, EBL].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Enabled;
			gridPlans[2, COM].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Comments;
			gridPlans[2, CNT].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Num;
			gridPlans[2, GRP].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Grp;
			gridPlans[2, RUN].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_RunAny;
			gridPlans[2, CPL].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_RunCompliant;
			gridPlans[2, MOD].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Mod;
			gridPlans[2, DUE].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Due;
			gridPlans[2, CRE].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_Created;
			gridPlans[2, ERR].Text = CysaRo.LocalizedStrings.SR.FormulaUI_FormulaErrors;
			gridPlans[2, WON].Text = Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_WONum;
			gridOverlay[1, 2].Text = Obsaro.PSLib.LocalizedStrings.SR.TestPlansList_HideDisabled;

			gridHeader[1, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.TestLists_DeviceName;
			gridHeader[2, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.TestLists_FullPath;
			lblErrors.Text = Obsaro.PSLib.LocalizedStrings.SR.TestStepsPnl_FormulaErrors(0);
			lnkShowErrors.Text = Obsaro.PSLib.LocalizedStrings.SR.TestStepsPnl_ShowErrors;
		}

		private void SelectPlanAtRow(int ixRow)
		{
			// Any row above 3 is selected as given; everything else clears the selection.
			gridPlans.SelectRow(ixRow >= s_ixRow1stPlan ? ixRow : -1);
		}

		private void OpenPlanAtRow(int ixRow, bool bChangeTab)
		{
            if (ixRow >= s_ixRow1stPlan)
			{
				// The row is turned into a plan index, and the plan is opened explicitly,
				// switching tabs only when asked.
				m_ixSelectedPlan = ixRow - s_ixRow1stPlan;
				PSDispatcher.OpenFile(m_cTestPlanDescriptors[m_ixSelectedPlan], Obsaro.IO.EFileOpenType.Explicit, bChangeTab);
				if (m_ixSelectedPlan < 0)
				{
					MessageBox.Show(Dispatcher.MainForm, Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_CannotOpen, Obsaro.PSLib.LocalizedStrings.SR.TPlanPanel_CorruptFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// After opening, the cached descriptor is replaced with a fresh one from IOHelper.
				m_cTestPlanDescriptors[m_ixSelectedPlan] = m_oRelay.IOHelper.RefreshPlanDescriptorAt(m_ixSelectedPlan);
			}
			else
			{
				// A header row or -1 closes the current plan, but only if one is open, so repeated
				// calls do not reopen null.
				if (m_ixSelectedPlan >= 0)
				{
					m_ixSelectedPlan = -1;
					PSDispatcher.OpenFile(null, Obsaro.IO.EFileOpenType.Explicit, false);
				}
			}
		}

		private Control GetHintButtonOpen()
		{
			// The Device tab's hint control at index 1, which gridPlans_SelectionChanged also
			// enables and disables.
			return ((OuterTabPanelBase)Dispatcher.MainForm.FindOuterTabPanelBySelector(EPSMainTabs.Device)).HintControls[1];
		}

		private void BuildPopupMenuAddTestPlan()
		{
			m_oMenuAddTestPlan = new PopupMenu();
			// The submenu's content depends on the product flags passed here; every item routes to
			// popupMenuAddTestPlan_Click.
			m_oMenuAddTestPlan.ParentBarItem = CommonMenuElements.BuildAddTestPlanSubMenu(new EventHandler(popupMenuAddTestPlan_Click), ProtSuite.IsBasicProduct,
				ProtSuite.IsDeveloperProduct || ProtSuite.EnableNewTestWizard);
			m_oMenuAddTestPlan.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(popupMenuAddPlan_BeforePopup);
		}

		private void BuildMoveItemPopupMenu()
		{
			m_oMenuMoveItem = new PopupMenu();
			m_oMenuMoveItem.ParentBarItem = CommonMenuElements.BuildMoveItemSubmenu(new EventHandler(moveItemMenu_Click));
			m_oMenuMoveItem.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(moveItemMenu_BeforePopup);
		}
		private void AdjustTestDueVisibility()
		{
			// The due column and its circle icons are hidden or shown together.
			gridPlans.HideCols[DUE] = gridPlans.HideCols[ICO] = ProtSuite.SessionF6Preferences.SuppressTestDueInfo;
		}

		private void UpdateFormulaErrorDisplay()
		{
			// The total counts the relay's errors plus the current plan's own errors and its
			// tests' errors; for example, 1 + 2 + 3 shows 6 and the link.
			int ixCount = m_oRelay.FormulaErrorCount;
			if (PSDispatcher.TestPlan != null)
			{
				ixCount += PSDispatcher.TestPlan.FormulaErrorCount + PSDispatcher.TestPlan.FormulaErrorCountOnlyTests;
			}
			lblErrors.Text = Obsaro.PSLib.LocalizedStrings.SR.TestStepsPnl_FormulaErrors(ixCount);
			lnkShowErrors.Visible = (ixCount > 0);
		}

		private List<TestPlanActionHolder> NewEntries(int ixPosition, int iStartCount)
		{
			List<TestPlanActionHolder> newHolders = new List<TestPlanActionHolder>();
			// For example, a cache that had 5 plans and now has 7, with position 3, yields holders
			// for entries 3 and 4. When nothing was added, the list is empty.
			int newTestCount = m_oRelay.IOHelper.CacheInfo.Count - iStartCount;
			int endPosition = ixPosition + newTestCount - 1;										//inclusive end position
			for (int ix = ixPosition; ix <= endPosition; ix++)
			{
				TestPlanCacheInfo item = m_oRelay.IOHelper.CacheInfo[ix];
				TestPlanProxy proxy = item.Plan.GetProxy();
				FormulaContext parentContext = item.Plan.FormulaContext.Parent;
				newHolders.Add(new TestPlanActionHolder(item.Descriptor, ix, parentContext, item.Plan, item, proxy));
			}
			return newHolders;
		}

		private void AddTestPlan(List<TestPlanActionHolder> cHolders, int ixSelectedRow, int ixRow, UndoRedoAction.EUndoRedoAction eAction)
		{
			foreach (TestPlanActionHolder holder in cHolders)
			{
				// On Do the plans already exist, so only a resync happens. On Undo and Redo, each
				// plan gets its formula parent back, and its proxy and cache entry are reinserted
				// at the saved position.
				if (eAction != UndoRedoAction.EUndoRedoAction.Do)
				{
					if ((holder.TestPlan.FormulaContext.Parent == null) && (holder.ParentContext != null))
					{
						holder.TestPlan.FormulaContext.SetParentContext(holder.ParentContext);
					}
					m_oRelay.TestPlanProxies.Insert(holder.Position, holder.Proxy);
					m_oRelay.IOHelper.Undelete(holder.Position, holder.Info);
				}
				NotifyModelChanged(true);
				if (eAction != UndoRedoAction.EUndoRedoAction.Do)
				{
					// A negative saved selection opens the first plan row; otherwise the larger of
					// the two rows is opened.
					int ixSelect;
					if (ixSelectedRow < 0)
					{
						ixSelect = s_ixRow1stPlan;
					}
					else
					{
						ixSelect = Math.Max(ixRow, ixSelectedRow);
					}
					OpenPlanAtRow(ixSelect, false);
				}
			}
		}

		/// <summary>
		/// Snapshot of one plan that lets an insert or delete be replayed: its descriptor, list
		/// position, formula parent, plan, cache info and proxy.
		/// </summary>
		protected class TestPlanActionHolder
		{
			protected TestPlanDescriptor m_oDescriptor;
			public TestPlanDescriptor Descriptor
			{
				get { return m_oDescriptor; }
				set { m_oDescriptor = value; }
			}
			public int Position { get; set; }
			public FormulaContext ParentContext { get; set; }
			public ProtectionSuiteTestPlan TestPlan { get; set; }
			public TestPlanCacheInfo Info { get; set; }
			public TestPlanProxy Proxy { get; set; }

			internal TestPlanActionHolder(TestPlanDescriptor oDescriptor, int ixPosition, FormulaContext oParent, ProtectionSuiteTestPlan oPlan, TestPlanCacheInfo oInfo, TestPlanProxy oProxy)
			{
				m_oDescriptor = oDescriptor;
				Position = ixPosition;
				ParentContext = oParent;
				TestPlan = oPlan;
				Info = oInfo;
				Proxy = oProxy;
			}
		}

		/// <summary>
		/// Insert and delete of a list of plans as one undo step. The position and cache count are
		/// used only for inserts, through NewEntry.
		/// </summary>
		protected class TestPlanDescriptionInsertDeleteAction : GridRowInsertDeleteAction<List<TestPlanActionHolder>>
		{
			private readonly TestPlansPanel m_oPanel;
			private int m_ixSelectedRow, m_ixPosition, m_iCacheCount;

			internal TestPlanDescriptionInsertDeleteAction(BoundGrid oGrid, int ixRow, int ixSelectedRow, int ixPosition, int iCacheCount, List<TestPlanActionHolder> cHolders, TestPlansPanel oPanel)
				: base(oGrid, ixRow, 0, cHolders)
			{
				m_oPanel = oPanel;
				m_ixSelectedRow = ixSelectedRow;
				m_ixPosition = ixPosition;
				m_iCacheCount = iCacheCount;
			}

			protected override void InsertEntry(int ixPosition, List<TestPlanActionHolder> oEntry, UndoRedoAction.EUndoRedoAction eAction)
			{
				// Every holder in the stored entry list is re-added to the relay, with the saved
				// selection and row.
				m_oPanel.AddTestPlan(m_oEntry, m_ixSelectedRow, m_ixRow, eAction);
			}

			protected override void DeleteEntry(List<TestPlanActionHolder> oEntry, UndoRedoAction.EUndoRedoAction eAction)
			{
				m_oPanel.DeleteTestPlan(oEntry, m_ixRow, m_ixSelectedRow, eAction);
			}

			protected override List<TestPlanActionHolder> NewEntry()
			{
				return m_oPanel.NewEntries(m_ixPosition, m_iCacheCount);
			}
		}

		private void DeleteTestPlan(List<TestPlanActionHolder> cHolders, int ixRow, int ixSelectedRow, UndoRedoAction.EUndoRedoAction eAction)
		{
			// On undo the saved ixRow is opened; otherwise the saved selection is. Then each plan
			// is removed through the dispatcher.
			int ixSelect = ixSelectedRow;
			if (eAction == UndoRedoAction.EUndoRedoAction.Undo)
			{
				ixSelect = ixRow;
			}
			OpenPlanAtRow(ixSelect, false);
			foreach (TestPlanActionHolder holder in cHolders)
			{
				PSDispatcher.RemoveTestplan(holder.Descriptor);
			}
		}

		protected class TestPlansMoveItemAtToAction : GridMoveItemAtToAction
		{
			private readonly TestPlansPanel m_oPanel;

			internal TestPlansMoveItemAtToAction(int ixPos, int ixDest, TestPlansPanel oPanel)
				: base(ixPos, ixDest)
			{
				m_oPanel = oPanel;
			}

			protected override void MoveEntryAtTo(int ixPos, int ixDest, UndoRedoAction.EUndoRedoAction eAction)
			{
				// Undo swaps source and destination, so the plan moves back.
				int ix1 = ixPos, ix2 = ixDest;
				if (eAction == UndoRedoAction.EUndoRedoAction.Undo)
				{
					ix1 = ixDest;
					ix2 = ixPos;
				}
				if (m_oPanel.PSDispatcher.Relay.IOHelper.MovePlanAtTo(ix1, ix2))
				{
					m_oPanel.NotifyModelChanged(true);
				}
			}
			/// <summary>
			/// SuppressNotify returns true; the move method calls NotifyModelChanged itself, and
			/// only after a successful move.
			/// </summary>
			public override bool SuppressNotify
			{ get { return true; } }
		}

		/// <summary>
		/// Holds a string and a column index; each SwapValue writes the string into the plan and
		/// keeps the previous one, so repeated acts alternate between the two values.
		/// </summary>
		private class TestPlanSwapAction : ValueAction<string, int>
		{
			private readonly TestPlansPanel m_oPanel;
			private TestPlanDescriptor m_oDescriptor;

			internal TestPlanSwapAction(int iProperty, string sValue, TestPlanDescriptor oDescriptor, TestPlansPanel oPanel)
				: base(sValue, iProperty)
			{
				m_oPanel = oPanel;
				m_oDescriptor = oDescriptor;
			}

			public override string Description
			{ get { return "$string change"; } }

			protected override string SwapValue(int iProperty, string sValue)
			{
				// The returned string is stored for the next undo or redo.
				return m_oPanel.TestPlanSwap(iProperty, sValue, m_oDescriptor);
			}
		}

		private string TestPlanSwap(int iProperty, string sValue, TestPlanDescriptor oDescriptor)
		{
			//find the corresponding ptp, due to the lazy loading mechanism
			//may not have been loaded into memory yet
			string sTest = string.Empty;
			// Loads the plan if it is not in memory yet, because the edit must reach the plan
			// itself and not only its descriptor.
			ProtectionSuiteTestPlan oInnerPlan = m_oRelay.IOHelper.OpenTestPlan(oDescriptor);
			switch (iProperty)
			{
				case NAM:
					sTest = oDescriptor.Name;
					oInnerPlan.Label = sValue;
					break;

				case WON:
					sTest = oDescriptor.WorkOrderNumber;
					oInnerPlan.WorkOrderNumber = sValue;
					break;

				case COM:
					sTest = oDescriptor.Comments;
					oInnerPlan.Comments = sValue;
					break;
			}
			// The descriptor is refilled from the plan, so it reflects the value just written. An
			// unknown column writes nothing and returns an empty string.
			oDescriptor.FillFromTestPlanModel(oInnerPlan);
			return sTest;
		}

		/// <summary>
		/// Undoable change of a plan's settings group, stored as a 0-based index.
		/// </summary>
		private class GroupSettingSwapAction : ValueAction<int, TestPlanDescriptor>
		{
			private readonly TestPlansPanel m_oPanel;

			internal GroupSettingSwapAction(int ixNew, TestPlanDescriptor oDescriptor, TestPlansPanel oPanel)
				: base(ixNew, oDescriptor)
			{
				m_oPanel = oPanel;
			}

			public override string Description
			{ get { return "$string change"; } }

			protected override int SwapValue(TestPlanDescriptor oDescriptor, int ixNew)
			{
				return m_oPanel.GroupSettingSwap(ixNew, oDescriptor);
			}
			public override void Act(UndoRedoAction.EUndoRedoAction eAction)
			{
				// After each act the grid is resynced, because the relay's active group changes
				// too.
				base.Act (eAction);
				m_oPanel.NotifyModelChanged(true);
			}
			public override bool SuppressNotify
			{ get { return true; } }
		}

		internal int GroupSettingSwap(int ixNew, TestPlanDescriptor oDescriptor)
		{
			// The value returned, and kept by the undo action, is the relay's active group index
			// from before the change.
			int ixPrevious = m_oRelay.ActiveSettingsGroupIndex;

			//find the corresponding ptp, due to the lazy loading mechanism
			//may not have been loaded into memory yet
			ProtectionSuiteTestPlan oInnerPlan = m_oRelay.IOHelper.OpenTestPlan(oDescriptor);
			oInnerPlan.SettingsGroupIndex = ixNew;
			// The new index is set on the plan and also made the relay's active settings group.
			m_oRelay.SetActiveSettingsGroup(ixNew);

			return ixPrevious;
		}

		protected override bool SupportsUndoRedo
		{
			// Turns on the undo and redo handling that DoAction and ResetActionStacks use.
			get { return true; }
		}

		#endregion Helper methods
	}
}
