/*
 * Shows a relay's protection settings in three bound grids (global settings, settings of the
 * active group, and saved snapshots) plus a one-cell spinner that picks the active group.
 * ResyncToModel rebuilds every grid from PSDispatcher.Relay, and layout stays suppressed while it
 * does. Button clicks and cell edits arrive in CellChanged, which wraps them in the nested
 * undo/redo action classes; those actions call back into the panel's private New/Add/Delete
 * methods. Context-menu BeforePopup handlers record the source grid, the target row and the parsed
 * clipboard rows in shared fields. The move and paste click handlers then read those fields, so
 * each popup must open before its item is clicked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.Metadata;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Obsaro.Util;
using XPMenus = Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// ProtectionSuite relay settings.
    /// </summary>
	public class SettingsPanel : PSLeafPanelBase, ICellChangeListener
    {
        #region Double GridRange Types
        /// <summary>
        /// Undoable insert or delete of one settings snapshot. The work is forwarded to the panel,
        /// and m_ixRow serves as the snapshot's index in the relay's snapshot list rather than as a
        /// grid row.
        /// </summary>
        protected class SettingsSnapshotInsertDeleteAction : GridRowInsertDeleteAction<SettingsSnapshot>
        {
            /// <summary>
            /// Panel whose snapshot helpers do the actual list changes and grid refresh.
            /// </summary>
            private readonly SettingsPanel m_oPanel;

            internal SettingsSnapshotInsertDeleteAction(BoundGrid oGrid, int ixRow, SettingsSnapshot oSnap, SettingsPanel oPanel)
                : base(oGrid, ixRow, 0, oSnap)
            {
                m_oPanel = oPanel;
            }

            /// <summary>
            /// Ignores ixPosition and inserts at the stored m_ixRow. AddSettingsSnapshot skips the
            /// insert when the snapshot is already in the list.
            /// </summary>
            protected override void InsertEntry(int ixPosition, SettingsSnapshot oEntry, UndoRedoAction.EUndoRedoAction eAction)
            {
                m_oPanel.AddSettingsSnapshot(oEntry, m_ixRow);
            }

            /// <summary>
            /// Deletes by the stored index, not by matching oEntry, so m_ixRow must still point at
            /// this snapshot when the action runs.
            /// </summary>
            protected override void DeleteEntry(SettingsSnapshot oEntry, UndoRedoAction.EUndoRedoAction eAction)
            {
                m_oPanel.DeleteSettingsSnapshot(m_ixRow);
            }

            /// <summary>
            /// Creates the snapshot in the relay and overwrites m_ixRow, through the out parameter,
            /// with the new snapshot's list index. Any row passed to the constructor is therefore
            /// replaced.
            /// </summary>
            protected override SettingsSnapshot NewEntry()
            {
                return m_oPanel.NewSettingsSnapshot(out m_ixRow);
            }
        }

        /// <summary>
        /// Undoable insert or delete of a single setting. m_ixRow is a position in the model's
        /// settings list, and m_bGlobal picks the global node or the active group's node.
        /// </summary>
        protected class SettingInsertDeleteAction : GridRowInsertDeleteAction<Setting>
        {
            private readonly SettingsPanel m_oPanel;
            /// <summary>
            /// True targets the global settings node (node -1). False targets whichever group is
            /// active when the action executes, not the group that was active when it was created.
            /// </summary>
            private readonly bool m_bGlobal;

            internal SettingInsertDeleteAction(BoundGrid oGrid, int ixRow, Setting oSetting, bool bGlobal, SettingsPanel oPanel)
                : base(oGrid, ixRow, 0, oSetting)
            {
                m_oPanel = oPanel;
                m_bGlobal = bGlobal;
            }

            /// <summary>
            /// Inserts at the stored model position. AddSetting does nothing if the setting is
            /// already in the node.
            /// </summary>
            protected override void InsertEntry(int ixPosition, Setting oEntry, UndoRedoAction.EUndoRedoAction eAction)
            {
                m_oPanel.AddSetting(oEntry, m_ixRow, m_bGlobal);
            }

            /// <summary>
            /// Removes whatever setting sits at m_ixRow in the chosen node, regardless of oEntry.
            /// </summary>
            protected override void DeleteEntry(Setting oEntry, UndoRedoAction.EUndoRedoAction eAction)
            {
                m_oPanel.DeleteSetting(m_ixRow, m_bGlobal);
            }

            /// <summary>
            /// Inserts a new, empty-named setting at m_ixRow and returns it, so the new entry
            /// already exists in the model.
            /// </summary>
            protected override Setting NewEntry()
            {
                return m_oPanel.NewSetting(m_ixRow, m_bGlobal);
            }
        }

        /// <summary>
        /// Undoable reordering of one setting within a node. Unlike SettingInsertDeleteAction, it
        /// keeps the node captured at creation, so it always acts on that node even if the active
        /// group changes later.
        /// </summary>
        protected class SettingsMoveItemAtToAction : GridMoveItemAtToAction
        {
            private SettingsNode m_oNode;
            private readonly SettingsPanel m_oPanel;

            internal SettingsMoveItemAtToAction(int ixPos, int ixDest,
                SettingsNode oNode, SettingsPanel oPanel)
                : base(ixPos, ixDest)
            {
                m_oNode = oNode;
                m_oPanel = oPanel;
            }

            protected override void MoveEntryAtTo(int ixPos, int ixDest,
                UndoRedoAction.EUndoRedoAction eAction)
            {
                // The relay performs the move inside the captured node. The panel is then told the
                // model changed, so the grids get refreshed.
                m_oPanel.m_oRelay.MoveSettingAtTo(m_oNode, ixPos, ixDest);
                m_oPanel.NotifyModelChanged(true);
            }
        }
        #endregion

        #region Button Tags and Menu Options
        /// <summary>
        /// Tags that link buttons and menu items to handlers. Read and Write mark which hint button
        /// opened the shared read/write menu, and the rest mark the menu entries.
        /// </summary>
        private enum EButtonHint
        {
            Read,
            Write,

            CsvGlobal,
            CsvGroup,
            XRIO,
            UserScript,
        }
        /// <summary>
        /// Tags of the paste menu items. Simple pastes into existing grid cells, while Before and
        /// After insert new settings from the parsed clipboard rows.
        /// </summary>
        private enum EPasteHint
        {
            Simple,
            Before,
            After,
        }
        #endregion

        #region Constants
        /// <summary>
        /// Sort-direction markers put in front of a header's text. FixupSortCue removes three
        /// characters (marker plus two spaces) when it strips one, so the prefix format must stay
        /// at that length.
        /// </summary>
        private const string UP_ARROW = "▲";
        private const string DN_ARROW = "▼";
        /// <summary>
        /// Data-member keys. Cell buttons are bound with these keys, and CellChanged switches on
        /// them to recognise find, add and delete clicks before falling back to a plain cell edit.
        /// </summary>
        private const string FIND_SETTING = "FindSetting";
        private const string s_sAddGlbSetting = "AddGlbSetting";
        private const string s_sDelGlbSetting = "DelGlbSetting";
        private const string s_sAddGrpSetting = "AddGrpSetting";
        private const string s_sDelGrpSetting = "DelGrpSetting";
        private const string s_sDelSnapshot = "DelSnapshot";
        private const string s_sAddSnapshot = "AddSnapshot";

        /// <summary>
        /// First data row of the settings grids. Row 0 is hidden, row 1 is the banner and row 2 the
        /// column header, so grid row 3 holds model position 0.
        /// </summary>
        private const int s_ixRowFirstSetting = 3;
        /// <summary>
        /// First data row of the snapshot grid. Snapshot index = grid row − 3; for example, grid
        /// row 5 is snapshot 2.
        /// </summary>
        private const int s_ixRow1stHistory = 3;

        /// <summary>
        /// Positions of the read/write menu items, in the order BuildReadWriteMenu adds them. The
        /// separator is recorded in SeparatorIndices rather than added as an item, so the
        /// user-script entry is item 3.
        /// </summary>
        private const int RW_TEXTGLOBAL = 0;
        private const int RW_TEXTGROUP = 1;
        private const int RW_XRIO = 2;
        private const int RW_SCRIPT = 3;

        private const int BNR = 1;  // index of Banner row in all grids
        private const int HD2 = 2;  // index of Header Row 2 in all grids
        private const int ADD = 1;  // index of Add Column in all grids
        private const int NUM = 2;  // index of Number Column
        private const int NAM = 3;  // index of Name Column
        private const int VAL = 4;  // index of Value Column
        private const int COM = 5;  // index of Comments Column
        private const int DEL = 6;  // index of Delete Column

        /// <summary>
        /// Snapshot-grid columns. OPR and CMP share index 4: CMP is used on the banner row, where
        /// the Compare push button sits, and OPR on the data rows.
        /// </summary>
        private const int HNM = 2;  // column index of History Name Column
        private const int CRE = 3;  // column index of Created Column
        private const int OPR = 4;  // column index of Operator Column
        private const int CMP = 4;  // column index of History Compare Column
        private const int TYP = 5;  // column index of Type Column
        #endregion

        #region Private Data
        /// <summary>
        /// Popup shared by the number cells of both settings grids. It is created once in
        /// ResyncToModel, and its SourceControl identifies which grid opened it.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oMenuMoveItem;
        /// <summary>
        /// Built on the first Read or Write click and reused. Each click reconfigures it for the
        /// current direction.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oMenuReadWrite;

        /// <summary>
        /// Starts true, so DoLayout does nothing until OnActivated or the end of ResyncToModel
        /// clears it. ResyncToModel also raises it while the grids are rebuilt.
        /// </summary>
        private bool m_bSuppressLayout = true;

        /// <summary>
        /// Number of settings shown in each grid, refreshed by every resync. The move-menu enabling
        /// and the Clear All hint button read these counts.
        /// </summary>
        private int m_icGroupSettings = 0;
        private int m_icGlobalSettings = 0;
        /// <summary>
        /// Sort column and direction kept per grid. The start value NUM with ascending order shows
        /// the settings in model order, which is the only state in which Up/Down moves are enabled.
        /// </summary>
        private int m_ixGloSortColumn = 2;
        private int m_ixGrpSortColumn = 2;
        private bool m_bGloSortAscending = true;
        private bool m_bGrpSortAscending = true;

        // Snapshot for copy/paste
        private String[,] m_aasClipboardTextRows = null;
        /// <summary>
        /// Set by a header click and cleared by the next settings-grid resync that sorts. A later
        /// resync with no new header click shows model order again and removes the arrow.
        /// </summary>
        private bool m_bNeedsSort = false;

        private bool m_bIsActiveGlobalGrid = false;      // source of copy/paste snapshot
        private int m_ixTargetSettingPos = 0;    // anchor position for paste insertions

        /// <summary>
        /// Designer-created controls. Both settings grids and the group selector live in the
        /// splitter's first panel, and the snapshot grid in the second.
        /// </summary>
        private Obsaro.UI.Grid.BoundGrid gridGlobalSettings;
        private Obsaro.UI.Grid.BoundGrid gridGroupSettings;
        private Obsaro.UI.Grid.BoundGrid gridSnapshot;
        private SplitContainerAdv splitContainer1;
        private Obsaro.UI.Grid.BoundGrid gridSelectGroup;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Properties
        /// <summary>
        /// Placeholder, because there's no support for this grid type (spin-edit)
        /// in the generic show/Update engine.
        /// </summary>
        public int ActiveSettingsGroupNumber
        {
            // Converts the relay's zero-based group index to the one-based number shown in the
            // spinner, and back. ResyncGroupSelector binds the spinner to this property by its
            // name string, so renaming it breaks that binding.
            get { return m_oRelay.ActiveSettingsGroupIndex + 1; }
            set
            { m_oRelay.SetActiveSettingsGroup(value - 1); }
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// InitializeComponent must run first because the later steps use the grids it creates. The
        /// Clear All button must remain HintControls[0], since ResyncToModel enables it by that
        /// index. The Read and Write buttons carry EButtonHint values that btnReadWrite_Click reads
        /// back from the sender's Tag.
        /// </summary>
        public SettingsPanel()
        {
            InitializeComponent();

            InitializeGrids();

            InitializeLiterals();

            Dock = DockStyle.Fill;
            HintControls = new Control[]
            {
                new HintPanelButton(SR.RelaySettings_ClearAll, btnClearAll_Click),
                new HintPanelMultiButton(SR.RelaySettings_Read, btnReadWrite_Click, EButtonHint.Read),
                new HintPanelMultiButton(SR.RelaySettings_Write, btnReadWrite_Click, EButtonHint.Write)
            };

            // Each time a settings grid creates its own context menu, the paste items are appended
            // and the enabling hook is attached.
            gridGroupSettings.PopupContextMenuCreated += grid_PopupContextMenuCreated;
            gridGlobalSettings.PopupContextMenuCreated += grid_PopupContextMenuCreated;

            // Any size change of a grid re-centres all grids via DoLayout.
            gridGroupSettings.SizeChanged += grid_SizeChanged;
            gridGlobalSettings.SizeChanged += grid_SizeChanged;
            gridSnapshot.SizeChanged += grid_SizeChanged;
            gridSnapshot.SelectionChanged += gridSnapshot_SelectionChanged;
            gridSnapshot.CellButtonClicked += gridSnapshot_CellButtonClicked;

            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;

            // Both settings grids share one click handler, which tells them apart by comparing the
            // sender with gridGlobalSettings.
            gridGlobalSettings.CellClick += gridSettings_CellClick;
            gridGroupSettings.CellClick += gridSettings_CellClick;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Runs after construction, once the grids have their final styles, so the banners and
            // backgrounds are styled in one pass.
            StyledGrid.ExpandTableBanners(gridSelectGroup, gridSnapshot, gridGlobalSettings, gridGroupSettings);

            splitContainer1.Panel1.BackgroundColor = 
            splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);

            gridSnapshot.Properties.BackgroundColor = BackColor;
            gridGlobalSettings.Properties.BackgroundColor = BackColor;
            gridGroupSettings.Properties.BackgroundColor = BackColor;
            // Gives the Compare button cell the same banner look as the banner title cell, and
            // gives the selector's banner the group grid's look.
            gridSnapshot[BNR, CMP].Interior = gridSnapshot[BNR, HD2].Interior;
            gridSelectGroup[BNR, HD2].Interior = gridGroupSettings[BNR, HD2].Interior;

            // The selector shares the group grid's top edge and DoLayout places it inside that
            // grid's width, so it is brought to the front to stay visible.
            gridSelectGroup.BringToFront();
        }

        /// <summary>
        /// Invoked by our Shell when our tab page is activated.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            // First activation enables layout, which stays off while the panel is created.
            m_bSuppressLayout = false;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // DoLayout returns at once while m_bSuppressLayout is set, so layout passes during
            // construction or resync are cheap.
            DoLayout();
        }

        void grid_SizeChanged(object sender, EventArgs e)
        { DoLayout(); }

        void grid_PopupContextMenuCreated(object sender, PopupContextMenuCreatedEventArgs e)
        {
            // Adds the Paste and Insert items to the end of the grid's own menu.
            // GridContextMenu_BeforePopup finds them there as the last two items.
            DecorateMenuWithPasteItems(e.Menu, e.Grid);
            e.Menu.BeforePopup += GridContextMenu_BeforePopup;
        }

        void splitContainer1_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
        { DoLayout(); }
        #endregion

        #region Event Handlers
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // Runs only after the user confirms. The model is cleared and the grids are refreshed
            // through NotifyModelChanged.
            if (DialogResult.Yes == MessageBox.Show(Dispatcher.MainForm,
                SR.RelaySettings_Confirm, CysaRo.LocalizedStrings.SR.Confirm,
                MessageBoxButtons.YesNo, MessageBoxIcon.Hand))
            {
                Cursor.Current = Cursors.WaitCursor;
                m_oRelay.ClearAllSettings(false);
                Cursor.Current = Cursors.Default;
                this.NotifyModelChanged(true);
            }
        }

        /// <summary>
        /// One popup serves both directions. The clicked button's hint is stored on the menu's
        /// parent item, and menuReadWrite_Clicked later reads it back to choose between import and
        /// export.
        /// </summary>
        private void btnReadWrite_Click(object oSender, EventArgs e)
        {
            if (null == m_oMenuReadWrite)
                BuildReadWriteMenu();

            Control oControl = (Control)oSender;
            XPMenus.ParentBarItem oParentItem = m_oMenuReadWrite.ParentBarItem;
            EButtonHint eType = (EButtonHint)oControl.Tag;
            oParentItem.Tag = eType;

            // The script and XRIO items appear only when reading. The script item is enabled only
            // when the relay's user-settings binding is active and event bindings are not
            // suppressed by the session preferences.
            oParentItem.Items[RW_SCRIPT].Visible = eType == EButtonHint.Read;
            oParentItem.Items[RW_SCRIPT].Enabled = m_oRelay.OnUserSettingsButtonBinding.IsActive
                && !TestPlanBase.SessionF6Preferences.SuppressEventBindings;

            oParentItem.Items[RW_XRIO].Visible = eType == EButtonHint.Read;

            // Arrange for submenu's title to include group number...
            // We DON'T use = ParentBarItem.Text because that violates iSyncfr policy of only setting menu items visible/enabled/checked dynamically
            oParentItem.Items[RW_TEXTGROUP].Text = SR.RelaySettings_TextGroup(m_oRelay.ActiveSettingsGroupIndex+1);

            if (oParentItem.Items[RW_SCRIPT].Visible)
                oParentItem.Items[RW_SCRIPT].Text = SR.RelaySettings_UserScript(m_oRelay.OnUserSettingsButtonBinding.Label);

            // Opens the menu just below the clicked button's bottom edge.
            m_oMenuReadWrite.Show(oControl, new Point(0, oControl.Height));
        }

        /// <summary>
        /// The direction comes from the parent item's tag set in btnReadWrite_Click, and the action
        /// from the clicked item's own tag. The write branch handles only the two CSV exports,
        /// matching the items visible for writing.
        /// </summary>
        private void menuReadWrite_Clicked(object oSender, EventArgs e)
        {
            XPMenus.BarItem oItem = (XPMenus.BarItem)oSender;
            EButtonHint eItem = (EButtonHint)oItem.Tag;
            if ((EButtonHint)m_oMenuReadWrite.ParentBarItem.Tag == EButtonHint.Read)
            {
                switch (eItem)
                {
                    case EButtonHint.CsvGlobal:
                        // true reads into the global node; false reads into the active group.
                        ImportCsv(true);
                        break;

                    case EButtonHint.CsvGroup:
                        ImportCsv(false);
                        break;

                    case EButtonHint.XRIO:
                        ImportXRIO();
                        break;

                    case EButtonHint.UserScript:
                        RunUserScript();
                        break;
                }
            }
            else
            {
                switch (eItem)
                {
                    case EButtonHint.CsvGlobal:
                        PSDispatcher.ExportCsv(true);
                        break;

                    case EButtonHint.CsvGroup:
                        PSDispatcher.ExportCsv(false);
                        break;
                }
            }
        }

        /// <summary>
        /// Acts only on clicks in the banner row, where the Compare button is, and only when the
        /// selected row is a data row.
        /// </summary>
        private void gridSnapshot_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
        {
            // Only clicks on Compare
            if (e.RowIndex != BNR || gridSnapshot.SelectedRow < s_ixRow1stHistory) return;
            SettingsSnapshot oSS1 = null, oSS2 = null;
            int ixSelect = gridSnapshot.SelectedRows.Count;
            // With one snapshot selected, it is compared against the relay's current settings.
            // With two, they are compared with each other; with any other count, nothing happens.
            if (ixSelect == 1)
            {
                // Converts the grid row to a snapshot index; for example, grid row 4 becomes
                // snapshot 1.
                oSS1 = m_oRelay.SettingsSnapshots[gridSnapshot.SelectedRows[0] - s_ixRow1stHistory];
                oSS2 = m_oRelay.Settings;
            }
            else if (ixSelect == 2)
            {
                oSS1 = m_oRelay.SettingsSnapshots[gridSnapshot.SelectedRows[0] - s_ixRow1stHistory];
                oSS2 = m_oRelay.SettingsSnapshots[gridSnapshot.SelectedRows[1] - s_ixRow1stHistory];
            }
            else
                return;

            PSDispatcher.ShowSnapshotComparison(oSS1, oSS2);
        }

        private void gridSnapshot_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Updates the Compare button's caption and enabled state to match how many rows are
            // selected.
            FixupCompareButtonLabel(gridSnapshot.SelectedRows.Count);
        }

        private void moveItemMenu_BeforePopup(object oSender, System.ComponentModel.CancelEventArgs e)
        {
            // Records which grid opened the shared popup. moveItemMenu_Click and
            // PasteItemMenu_Click read this later.
            m_bIsActiveGlobalGrid = ((StyledGrid)m_oMenuMoveItem.SourceControl) == gridGlobalSettings;
            // Target position is the cursor's grid row minus 3, floored at −1. For example,
            // right-clicking grid row 6 gives position 3, while the header row gives −1.
            m_ixTargetSettingPos = Math.Max(-1, GridRowFromCursor((StyledGrid)m_oMenuMoveItem.SourceControl) - s_ixRowFirstSetting);

            int icSettings = m_bIsActiveGlobalGrid ? m_icGlobalSettings : m_icGroupSettings;

            // Generally, will cancel if no settings, unless dealing exclusively with Paste

            bool bContainsTextOrCsv = Clipboard.ContainsText() || Clipboard.ContainsData(DataFormats.CommaSeparatedValue);
            // Cancels the popup when the grid has fewer than two settings (NUM is 2) and the
            // clipboard holds no text or CSV to paste.
            if (icSettings < NUM && !bContainsTextOrCsv)
            {
                e.Cancel = true;
                return;
            }

            // Moves are allowed only when the grid shows model order (sorted by number,
            // ascending), because move positions are model indices.
            bool bUnsorted = m_bIsActiveGlobalGrid
                ? (m_ixGloSortColumn == NUM && m_bGloSortAscending)
                : (m_ixGrpSortColumn == NUM && m_bGrpSortAscending);

            // The indices assume the move submenu supplies three items ahead of the two paste
            // items. Up needs a row above the target and Down a row below; for example, with 5
            // settings Up is off at position 0 and Down is off at position 4.
            m_oMenuMoveItem.ParentBarItem.Items[0].Enabled = icSettings > 1 && bUnsorted && m_ixTargetSettingPos > 0;
            m_oMenuMoveItem.ParentBarItem.Items[1].Enabled = icSettings > 1 && bUnsorted && m_ixTargetSettingPos < icSettings - 1 ;
            m_oMenuMoveItem.ParentBarItem.Items[2].Enabled = icSettings > 2;

            m_oMenuMoveItem.ParentBarItem.Items[3].Enabled = bContainsTextOrCsv;


            m_oMenuMoveItem.ParentBarItem.Items[4].Enabled = bContainsTextOrCsv; // parent Paste

            // If on a footer row then we only paste to end, so disable insertions
            ((XPMenus.ParentBarItem)m_oMenuMoveItem.ParentBarItem.Items[4]).Items[0].Enabled
                = ((StyledGrid)m_oMenuMoveItem.SourceControl).CurrentCell.RowIndex >= s_ixRowFirstSetting;

            // Must do this last, because it's time-consuming and we want to give other
            //  menu items the chance to disable us first
            if (bContainsTextOrCsv)
            {
                bool bIsCsv = Clipboard.ContainsData(DataFormats.CommaSeparatedValue);
                object oPayload = Clipboard.GetData(bIsCsv ? DataFormats.CommaSeparatedValue : DataFormats.UnicodeText);
                // The parse runs last because it is slow and its result can still disable Paste.
                // The parsed rows are kept for InsertNewSettingsFromClipboard; a null result
                // disables the paste parent.
                m_aasClipboardTextRows = GridClipboardHelper.ParseAsRows(bIsCsv, oPayload, gridGlobalSettings, 2, 3);
                m_oMenuMoveItem.ParentBarItem.Items[4].Enabled = (m_aasClipboardTextRows != null);
            }
        }

        /// <summary>
        /// Same enabling logic for a settings grid's own context menu. Here the paste items are
        /// located from the end of the menu: second-to-last is Paste, last is the Insert submenu.
        /// </summary>
        private void GridContextMenu_BeforePopup(object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
        {
            StyledGrid oSourceGrid = (StyledGrid)((XPMenus.PopupMenu)oSender).SourceControl;
            m_bIsActiveGlobalGrid = oSourceGrid == gridGlobalSettings;
            // Recomputed on every popup so a later paste uses the row under the cursor at the time
            // of this right-click.
            m_ixTargetSettingPos = Math.Max(-1, GridRowFromCursor(oSourceGrid) - s_ixRowFirstSetting);

            bool bContainsTextOrCsv = Clipboard.ContainsText() || Clipboard.ContainsData(DataFormats.CommaSeparatedValue);

            // The menu is picked from the grid just identified, which is also the sender's source
            // control.
            XPMenus.PopupMenu oPopup = (m_bIsActiveGlobalGrid ? gridGlobalSettings : gridGroupSettings).PopupContextMenu;
            int ix = oPopup.ParentBarItem.Items.Count;
            oPopup.ParentBarItem.Items[ix - 2].Enabled = bContainsTextOrCsv;

            oPopup.ParentBarItem.Items[ix - 1].Enabled = bContainsTextOrCsv; // parent Paste

            // If on a footer row then we only paste to end, so disable insertions
            ((XPMenus.ParentBarItem)oPopup.ParentBarItem.Items[ix - 1]).Items[0].Enabled
                = oSourceGrid.CurrentCell.RowIndex >= s_ixRowFirstSetting;

            // Must do this last, because it's time-consuming and we want to give other
            //  menu items the chance to disable us first
            if (bContainsTextOrCsv)
            {
                bool bIsCsv = Clipboard.ContainsData(DataFormats.CommaSeparatedValue);
                object oPayload = Clipboard.GetData(bIsCsv ? DataFormats.CommaSeparatedValue : DataFormats.UnicodeText);
                // The parse result replaces any rows stored by an earlier popup, so a paste always
                // uses the clipboard as it was when this menu opened.
                m_aasClipboardTextRows = GridClipboardHelper.ParseAsRows(bIsCsv, oPayload, gridGlobalSettings, 2, 3);
                oPopup.ParentBarItem.Items[ix - 1].Enabled = (m_aasClipboardTextRows != null);
            }
        }

        /// <summary>
        /// Works on the node of the grid recorded at popup time. The global root is used for the
        /// global grid and the active group's node otherwise.
        /// </summary>
        private void moveItemMenu_Click(object oSender, EventArgs e)
        {
            EItemMove eItem = (EItemMove)((XPMenus.BarItem)oSender).Tag;

            SettingsNode oNode = m_bIsActiveGlobalGrid ? m_oRelay.Settings.Root
                : m_oRelay.GetNonRCENode(m_oRelay.ActiveSettingsGroupIndex);
    
            // Up targets the position minus one; other moves target position plus one. For
            // example, Up from position 3 targets 2.
            int ixDest = m_ixTargetSettingPos + (eItem == EItemMove.Up ? -1 : 1);
            if (eItem == EItemMove.To)
            {
                // For Move To, the dialog receives the one-based current position and the item
                // count. A negative result means the user cancelled.
                ixDest = MoveToPositionDialog.Show(Dispatcher.MainForm,
                    m_ixTargetSettingPos+1, m_bIsActiveGlobalGrid ? m_icGlobalSettings : m_icGroupSettings);
                if (ixDest < 0) return;
            }

            // Running the move through DoAction records it for undo; the action then refreshes the
            // display via NotifyModelChanged.
            UndoRedoAction oAction = new SettingsMoveItemAtToAction(m_ixTargetSettingPos, ixDest, oNode, this);
            this.DoAction(oAction);        // executes move and Updates display
        }

        /// <summary>
        /// Before and After create new settings from the stored clipboard rows. Simple hands the
        /// paste to the source grid's own cut/paste support, and bModified stays false for that
        /// path.
        /// </summary>
        private void PasteItemMenu_Click(object oSender, EventArgs e)
        {
            bool bModified = false;
            EPasteHint eGridDest = (EPasteHint)((XPMenus.BarItem)oSender).Tag;
            switch (eGridDest)
            {
                case EPasteHint.Before:
                case EPasteHint.After:
                    bModified = InsertNewSettingsFromClipboard(eGridDest);
                    break;

                case EPasteHint.Simple:
                    (m_bIsActiveGlobalGrid ? gridGlobalSettings : gridGroupSettings).CutPaste.Paste();
                    break;
            }

            NotifyModelChanged(bModified);
        }

        private void gridSettings_CellClick(object sender, GridCellClickEventArgs e)
        {
            bool bIsGlobal = sender == gridGlobalSettings;
            // Runs before the sort state changes. At this point m_bNeedsSort is normally false, so
            // the old sort column's arrow is stripped before a new column is chosen.
            FixupSortCue(bIsGlobal);
            // Only clicks on the header texts from number through comments (columns 2 to 5) sort.
            if (e.RowIndex != HD2 || e.ColIndex < NUM || e.ColIndex > COM) return;
            // Beeps instead of sorting when the grid has no settings.
            if (m_oRelay.GetActiveNonRCESettings(bIsGlobal, false).ToList().Count < 1)
            {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            // i.e. clicked on one of the header texts to sort by column
            if (bIsGlobal) // user clicked on sortable header for global settings
            {
                // Clicking the current sort column flips the direction; clicking another column
                // sorts it ascending. For example, two clicks on Name give ascending, then
                // descending.
                if (e.ColIndex == m_ixGloSortColumn)
                {
                    m_bGloSortAscending = !m_bGloSortAscending;
                }
                else
                {
                    m_bGloSortAscending = true;
                    m_ixGloSortColumn = e.ColIndex;
                }
            }
            else
            {
                if (e.ColIndex == m_ixGrpSortColumn)
                {
                    m_bGrpSortAscending = !m_bGrpSortAscending;
                }
                else
                {
                    m_bGrpSortAscending = true;
                    m_ixGrpSortColumn = e.ColIndex;
                }
            }
            // The flag makes the following resync sort its copy of the list and show the arrow.
            // The row selection is cleared afterwards.
            m_bNeedsSort = true;
            ResyncSingleGridToModel(bIsGlobal ? gridGlobalSettings : gridGroupSettings, true);
            (bIsGlobal ? gridGlobalSettings : gridGroupSettings).SelectRow(-1);
        }

        /// <summary>
        /// Applies current state of underlying app model to the grids. We handle this particular
        /// ResyncToModel() specially, because we're the only ones who need to deal with action
        /// stack and snapshot list.
        /// </summary>
        protected override void ResyncToModel()
        {
            // Blocks DoLayout while rows are rebuilt; the method lays out once at the end.
            m_bSuppressLayout = true;

            // The shared move popup must exist before the settings grids are rebuilt, because
            // their number cells are bound to it.
            if (null == m_oMenuMoveItem) BuildMoveItemPopupMenu();
            // When the dispatcher now holds a different relay, the undo/redo stacks are reset.
            // Recorded actions refer to the previous relay's data, such as a move action's
            // captured node.
            if (m_oRelay != PSDispatcher.Relay)
            {
                ResetActionStacks();
            }
            m_oRelay = PSDispatcher.Relay;

            // The snapshot grid is rebuilt first, then both settings grids, then the group
            // selector. Only the selector is rebuilt without preserving column widths.
            ResyncSingleGridToModel((Obsaro.UI.Grid.BoundGrid)gridSnapshot, true);
            ResyncSingleGridToModel((Obsaro.UI.Grid.BoundGrid)gridGlobalSettings, true);
            ResyncSingleGridToModel((Obsaro.UI.Grid.BoundGrid)gridGroupSettings, true);
            ResyncSingleGridToModel((Obsaro.UI.Grid.BoundGrid)gridSelectGroup, false);

            // Clear All is enabled only when at least one global or group setting exists;
            // snapshots are not counted.
            HintControls[0].Enabled = (m_icGlobalSettings+m_icGroupSettings) > 0;
            m_bSuppressLayout = false;
            DoLayout();
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Routes to the grid-specific rebuild. Any grid other than these three is treated as
            // the snapshot grid, and bPreserveColumnWidths is not used here.
            if (oGrid == gridGlobalSettings)
                ResyncGlobalSettingsGrid();
            else if (oGrid == gridGroupSettings)
                ResyncGroupSettingsGrid();
            else if (oGrid == gridSelectGroup)
                ResyncGroupSelector();
            else
                ResyncSnapshotGrid();
        }

        void ResyncGlobalSettingsGrid()
        {
            // Cuts the grid back to banner and header rows (RowCount 2) before re-adding one row
            // per setting.
            gridGlobalSettings.RowCount = s_ixRowFirstSetting - 1;
            // ToList gives a copy, so sorting it reorders only the display, never the model.
            List<Setting> SetList = m_oRelay.GetActiveNonRCESettings(true, false).ToList();
            int count = 0;
            // UIIndex is set to each setting's model position before sorting. This lets the number
            // column and the delete button keep pointing at the model position whatever the
            // display order. For example, with model [B, A] sorted by name, A shows on grid row 3
            // with UIIndex 1.
            foreach (Setting s in SetList)
            {
                s.UIIndex = count++;
            }
            FixupSortCue(true);
            if (m_bNeedsSort)
            {
                SetList.Sort(new SettingsComparer(m_ixGloSortColumn, m_bGloSortAscending));
                m_bNeedsSort = false;
            }
            m_icGlobalSettings = SetList.Count;
            if (m_icGlobalSettings < 1)
                return;
         
            gridGlobalSettings.RowCount += m_icGlobalSettings;
            int ixRow = 0;
            // Rows follow the display order. Value and comment bindings use the display row index
            // as tag, while the number cell and delete button carry the model index.
            foreach (Setting oSetting in SetList)
            {
                int ixGridRow = ixRow + s_ixRowFirstSetting;

                // First pass: add btn ,name btn, no., and btn popup
                gridGlobalSettings.SetItemNumberBtnPopup(ixGridRow, NUM, this, oSetting.UIIndex,
                    m_oMenuMoveItem, oSetting.UIIndex);

                oSetting.SetupSymbolBinding(ixGridRow, NAM, this, ixRow, gridGlobalSettings);
                gridGlobalSettings.SetTextBinding(ixGridRow, VAL, this, ixRow, oSetting, "Value");
                gridGlobalSettings.SetTextBinding(ixGridRow, COM, this, ixRow, oSetting, "Comment");
                // Long comments are cut with an ellipsis; the cell tip shows the full text.
                gridGlobalSettings.SetTextTrimming(ixGridRow, COM, StringTrimming.EllipsisCharacter);
                gridGlobalSettings.SetCellTipText(ixGridRow, COM, oSetting.Comment);
                // The add button's tag is always 0. CellChanged takes the insertion point from the
                // grid row instead.
                gridGlobalSettings.SetButtonBinding(ixGridRow, ADD, this, 
                 (object)0, ECustomCellModel.Add, s_sAddGlbSetting);
                // The delete button's tag is the setting's model index, which CellChanged casts
                // back to int to find the setting.
                gridGlobalSettings.SetButtonBinding(ixGridRow, DEL, this, oSetting.UIIndex, ECustomCellModel.Del,
                    s_sDelGlbSetting);
                ixRow++;
            }
        }

        /// <summary>
        /// Same rebuild as the global grid, but it reads the active group's settings and uses the
        /// group's own sort state.
        /// </summary>
        void ResyncGroupSettingsGrid()
        {
            gridGroupSettings.RowCount = s_ixRowFirstSetting - 1;
            int ixGroup = m_oRelay.ActiveSettingsGroupIndex + 1;
            // The banner names the active group one-based; for example, index 0 shows group 1.
            gridGroupSettings[BNR, HD2].Text = SR.RelaySettings_ProtSettings+" - "+SR.DeviceParmPnl_SettingsGroup(ixGroup);

            List<Setting> SetList = m_oRelay.GetActiveNonRCESettings(false, false).ToList();
            int count = 0;
            foreach (Setting s in SetList)
            {
                s.UIIndex = count++;
            }
            FixupSortCue(false);
            if (m_bNeedsSort)
            {
                SetList.Sort(new SettingsComparer(m_ixGrpSortColumn, m_bGrpSortAscending));
                m_bNeedsSort = false;
            }
            m_icGroupSettings = SetList.Count;
            if (m_icGroupSettings < 1)
                return;

            gridGroupSettings.RowCount += m_icGroupSettings;
            int ixRow = 0;
            foreach (Setting oSetting in SetList)
            {
                int ixGridRow = ixRow + s_ixRowFirstSetting;

                // First pass: add btn ,name btn, no., and btn popup
                gridGroupSettings.SetItemNumberBtnPopup(ixGridRow, NUM, this, oSetting.UIIndex,
                    m_oMenuMoveItem, oSetting.UIIndex);

                oSetting.SetupSymbolBinding(ixGridRow, NAM, this, ixRow, gridGroupSettings);
                gridGroupSettings.SetTextBinding(ixGridRow, VAL, this, ixRow, oSetting, "Value");
                gridGroupSettings.SetTextBinding(ixGridRow, COM, this, ixRow, oSetting, "Comment");
                gridGroupSettings.SetTextTrimming(ixGridRow, COM, StringTrimming.EllipsisCharacter);
                gridGroupSettings.SetCellTipText(ixGridRow, COM, oSetting.Comment);
                gridGroupSettings.SetButtonBinding(ixGridRow, ADD, this,
                 (object)0, ECustomCellModel.Add, s_sAddGrpSetting);
                gridGroupSettings.SetButtonBinding(ixGridRow, DEL, this, oSetting.UIIndex, ECustomCellModel.Del,
                    s_sDelGrpSetting);
                ixRow++;
            }
        }

        private void ResyncGroupSelector()
        {
            // The spinner accepts 1 to 999 and starts at the current one-based group. The integer
            // binding by property name writes changes back through ActiveSettingsGroupNumber.
            gridSelectGroup.MakeSpinCell(BNR, HD2, 1, 999, ActiveSettingsGroupNumber, 1, true);
            gridSelectGroup.SetIntegerBinding(BNR, HD2, this, null, this, "ActiveSettingsGroupNumber", "#");
            gridSelectGroup.SetMinMaxValidation(BNR, HD2, SR.DeviceParmPnl_ActiveGroup, string.Empty, 1, 999);
        }

        /// <summary>
        /// The selection is cleared first because rows are rebuilt. The Compare button is also
        /// reset to its zero-selection state, which disables it.
        /// </summary>
        void ResyncSnapshotGrid()
        {
            gridSnapshot.Selections.Clear();
            gridSnapshot.SelectRow(-1);
            FixupCompareButtonLabel(0);
            // Keeps only the banner and header rows, then adds one row per snapshot in list order,
            // at grid row index + 3.
            gridSnapshot.RowCount = s_ixRow1stHistory - 1;

            int icSnapshot = m_oRelay.SettingsSnapshots.Count;
            if (icSnapshot < 1) return;

            gridSnapshot.RowCount += icSnapshot;

            for (int ix = 0; ix < icSnapshot; ix++)
            {
                int ixRow = ix + s_ixRow1stHistory;
                SettingsSnapshot oSS = m_oRelay.SettingsSnapshots[ix];

                // The picklist of snapshot tags feeds the Type column's binding.
                Picklist oPicklist = ProtSuite.SessionF6Preferences.F6Metadata.GetPicklist(EBuiltInPicklist.SettingsSnapshotTags);

                gridSnapshot.SetTextBinding(ixRow, HNM, this, (object)null, oSS, "Label");
                gridSnapshot.SetCellTimestamp(ixRow, CRE, oSS.Created_utc, ETimestampFormat.DateTimeSeconds);
                gridSnapshot.SetBaseStyle(ixRow, OPR, EGridBaseStyle.Combo);
                // The operator is written as a plain cell value in a combo-styled cell, not
                // through a data binding.
                gridSnapshot.SetCellValue(ixRow, OPR, oSS.Operator);
                gridSnapshot.SetPicklistBinding(ixRow, TYP, this, null, oSS, "SnapshotTag", oPicklist, false);

                gridSnapshot.SetButtonBinding(ixRow, DEL, this, null, ECustomCellModel.Del, s_sDelSnapshot);
            }
        }
        #endregion

        #region IGridCellValueListener
        /// <summary>
        /// Central handler for every bound cell of this panel. It turns the cell's data-member key
        /// into an undo/redo action, runs it through DoAction, and then reports a model change.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
            object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool bModified = true;
            // Display position of a settings row; for example, grid row 5 gives position 2, and
            // the header row 2 gives −1.
            int ixPos = ixRow - s_ixRowFirstSetting;
            UndoRedoAction oAction = null;

            switch (sDataMember)
            {
                case s_sDelSnapshot:
                    {
                        // A true result from VerifyGridRowDelete stops the delete before any
                        // action is built.
                        if (VerifyGridRowDelete(oSrcGrid)) return;
                        SettingsSnapshot oSnap = m_oRelay.SettingsSnapshots[ixRow - s_ixRow1stHistory];
                        oAction = new SettingsSnapshotInsertDeleteAction(oSrcGrid, ixRow - s_ixRow1stHistory, oSnap, this);
                    }
                    break;

                case s_sAddSnapshot:
                    {
                        // The grid row passed here is replaced by the new snapshot's list index
                        // when the action creates its entry.
                        oAction = new SettingsSnapshotInsertDeleteAction(oSrcGrid, ixRow, null, this);
                    }
                    break;

                case s_sAddGlbSetting:
                    {
                        // Inserts after the clicked row. The header-row add button (position −1)
                        // inserts at position 0, and the button on grid row 5 (position 2) inserts
                        // at 3.
                        oAction = new SettingInsertDeleteAction(oSrcGrid, ixPos + 1, null, true, this);
                    }
                    break;

                case s_sAddGrpSetting:
                    {
                        oAction = new SettingInsertDeleteAction(oSrcGrid, ixPos + 1, null, false, this);
                    }
                    break;

                case s_sDelGlbSetting:
                    {
                        if (VerifyGridRowDelete(oSrcGrid)) return;
                        // Node -1 is the global settings node, as also used by AddSetting and
                        // DeleteSetting.
                        // The Delete button's tag holds the setting's model position.
                        int ixModel = (int)oTag;
                        // The setting is looked up by the model index from the button tag, so the
                        // right setting is removed even when the grid is sorted.
                        Setting oSetting = m_oRelay.GetNonRCENode(-1).Settings[ixModel];
                        oAction = new SettingInsertDeleteAction(oSrcGrid, ixModel, oSetting, true, this);
                    }
                    break;

                case s_sDelGrpSetting:
                    {
                        if (VerifyGridRowDelete(oSrcGrid)) return;
                        int ixModel = (int)oTag;
                        // The active group is resolved now, when the delete button is clicked.
                        Setting oSetting = m_oRelay.GetNonRCENode(m_oRelay.ActiveSettingsGroupIndex)
                            .Settings[ixModel];
                        oAction = new SettingInsertDeleteAction(oSrcGrid, ixModel, oSetting, false, this);
                    }
                    break;
                case FIND_SETTING:
                    // The search dialog opens only when the grid has at least two setting rows
                    // (RowCount above 3).
                    if(oSrcGrid.RowCount <= s_ixRowFirstSetting) break;
                    using (QuerySettingNameDialog oDialog = new QuerySettingNameDialog())
                    {
                        if (DialogResult.OK != oDialog.ShowDialog())
                        {
                            return;
                        }
                        // Scans from the header row to the last row for a Name cell whose text
                        // exactly equals the entered name. The first match is scrolled into view
                        // and its number-to-comment cells are selected.
                        for(int ix = HD2; ix <= oSrcGrid.RowCount; ix++)
                        {
                            if(oSrcGrid[ix, NAM].Text == oDialog.SettingName)
                            {
                                oSrcGrid.ScrollCellInView(ix, NAM);
                                oSrcGrid.Selections.Clear();
                                oSrcGrid.Selections.Add(GridRangeInfo.Cells(ix, NUM, ix, COM));
                                return;
                            }
                        }
                        // Reached only when no row matches. The warning is shown and no action is
                        // recorded, apart from the shared calls that follow the switch.
                        MessageBox.Show(this.TopLevelControl, SR.RelaySettings_Nonefound(oDialog.SettingName), LocalizedStrings.SR.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;

                default:
                    // Any other bound cell edit becomes a generic change action that keeps the old
                    // value for undo.
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    break;
            }

            DoAction(oAction);
            NotifyModelChanged(bModified);
        }
        #endregion

        #region Support Methods, etc.
        /// <summary>
        /// Sets up the grids' fixed parts. It hides row and column 0 of every grid, makes the add
        /// and margin columns 21 pixels wide, and freezes the banner and header rows (count 2) so
        /// they stay visible while scrolling.
        /// </summary>
        private void InitializeGrids()
        {
            #region Global settings grid config.
            gridGlobalSettings.BeginUpdate();

            gridGlobalSettings.HideCols[0] = gridGlobalSettings.HideRows[0] = true;
            gridGlobalSettings.UseNewLayoutApproach = true;
            gridGlobalSettings.RowSelectionMode = EGridRowSelectionMode.CellRange;
            gridGlobalSettings.ColWidths[ADD] = gridGlobalSettings.ColWidths[gridGlobalSettings.ColCount] = 21;

            // The header-row add button has position −1 in CellChanged, so it inserts at the top
            // of the list.
            gridGlobalSettings.SetButtonBinding(HD2, ADD, this, (object)0, ECustomCellModel.Add, s_sAddGlbSetting);

            // The delete column's header cell becomes a Find button that CellChanged handles under
            // FIND_SETTING.
            gridGlobalSettings.SetButtonBinding(HD2, DEL, this, 0, ECustomCellModel.FindButton, FIND_SETTING);
            gridGlobalSettings.SetCellTipText(HD2, DEL, SR.RelaySettings_Find);

            gridGlobalSettings.Rows.FrozenCount = s_ixRow1stHistory - 1;
            gridGlobalSettings.Top = 5;

            gridGlobalSettings.EndUpdate();

            #endregion

            #region Per-group settings grid config.
            gridGroupSettings.BeginUpdate();

            gridGroupSettings.HideCols[0] = gridGroupSettings.HideRows[0] = true;
            gridGroupSettings.UseNewLayoutApproach = true;
            gridGroupSettings.RowSelectionMode = EGridRowSelectionMode.CellRange;
            gridGroupSettings.ColWidths[ADD] = gridGroupSettings.ColWidths[gridGroupSettings.ColCount] = 21;

            gridGroupSettings.SetButtonBinding(HD2, ADD, this, (object)0, ECustomCellModel.Add, s_sAddGrpSetting);

            gridGroupSettings.SetButtonBinding(HD2, DEL, this, 0, ECustomCellModel.FindButton, FIND_SETTING);
            gridGroupSettings.SetCellTipText(HD2, DEL, SR.RelaySettings_Find);

            gridGroupSettings.Rows.FrozenCount = s_ixRow1stHistory - 1;
            gridGroupSettings.Top = 5;

            gridGroupSettings.EndUpdate();
            #endregion

            #region Grid for selecting active group.

            gridSelectGroup.BeginUpdate();

            gridSelectGroup.HideCols[0] = gridSelectGroup.HideRows[0] = true;
            gridSelectGroup.ForceGridToExactSize = true;

            gridSelectGroup.RowSelectionMode = EGridRowSelectionMode.CellRange;

            gridSelectGroup.Top = 5;

            gridSelectGroup.EndUpdate();
            #endregion

            #region Settings history grid config
            gridSnapshot.BeginUpdate();

            gridSnapshot.HideCols[0] = gridSnapshot.HideRows[0] = true;

            gridSnapshot.UseNewLayoutApproach = true;
            gridSnapshot.ColWidths[gridSnapshot.ColCount] = 21;    // margin on right

            gridSnapshot.Rows.FrozenCount = s_ixRow1stHistory - 1;
            gridSnapshot.HeaderRowCount = s_ixRow1stHistory - 1;
            // Whole-row selection lets the compare logic count the selected snapshots through
            // SelectedRows.
            gridSnapshot.RowSelectionMode = EGridRowSelectionMode.RowRange;
            // The snapshot grid's add button takes a new snapshot of the current settings through
            // SettingsSnapshotInsertDeleteAction.
            gridSnapshot.SetButtonBinding(HD2, ADD, this, (object)0, ECustomCellModel.Add, s_sAddSnapshot);
            gridSnapshot.MaxRows = 5;
            gridSnapshot.DropDownRowCount = 20;
            gridSnapshot.Top = 5;

            gridSnapshot.EndUpdate();
            #endregion
        }

        private void InitializeLiterals()
        {
            gridGlobalSettings[BNR, HD2].Text = SR.RelaySettings_GlobalSettings;
            gridGlobalSettings[HD2, NAM].Text = SR.RelaySettings_Name;
            gridGlobalSettings[HD2, VAL].Text = SR.RelaySettings_Value;
            gridGlobalSettings[HD2, COM].Text = SR.RelaySettings_Comments;

            // Starts with group 1. ResyncGroupSettingsGrid later replaces it with the active
            // group.
            gridGroupSettings[BNR, HD2].Text
                = SR.RelaySettings_ProtSettings + " - " + SR.DeviceParmPnl_SettingsGroup(1);
            gridGroupSettings[HD2, NAM].Text = SR.RelaySettings_Name;
            gridGroupSettings[HD2, VAL].Text = SR.RelaySettings_Value;
            gridGroupSettings[HD2, COM].Text = SR.RelaySettings_Comments;

            gridSelectGroup[BNR, ADD].Text = SR.DeviceParmPnl_SelectGroup;

            gridSnapshot[BNR, HNM].Text = SR.RelaySettings_ProtHistory;
            gridSnapshot[HD2, HNM].Text = SR.RelaySettings_Name;
            gridSnapshot[HD2, CRE].Text = SR.RelaySettings_Created;
            gridSnapshot[HD2, OPR].Text = SR.RelaySettings_Operator;
            gridSnapshot[HD2, TYP].Text = SR.RelaySettings_Type;
            // The Compare button's caption lives in the cell's Description;
            // FixupCompareButtonLabel updates it as the selection changes.
            gridSnapshot[BNR, CMP].Description = SR.RelaySettings_BtnCompare;
            gridSnapshot.SetCellTipText(HD2, ADD, SR.RelaySettings_AddCopy_TT);
        }

        private void ImportCsv(bool bReadIntoGlobal)
        {
           using (SettingsImportOptionsDialog oDialog = new SettingsImportOptionsDialog())
           {
              // Comma is the preset delimiter; the user may change it in the dialog.
              oDialog.Delimiter = EDelimiter.Comma;

              if (oDialog.ShowDialog(TopLevelControl) == DialogResult.OK)
              {
                 // −1 selects the global node, as elsewhere in this panel; otherwise the active
                 // group receives the settings.
                 PSDispatcher.ReadSettingsFile(oDialog, bReadIntoGlobal
                     ? -1 : m_oRelay.ActiveSettingsGroupIndex);
                 this.NotifyModelChanged(true);  // dispatcher doesn't tell us if I/O succeeded
              }
           }
        }

        private void ImportXRIO()
        {
            using (OpenFileDialog oDialog = new OpenFileDialog())
            {
                // Offers XRIO files first, with an all-files fallback.
                oDialog.Filter = @"XRIO files (*.xrio)|*.xrio|All files (*.*)|*.*";

                if (oDialog.ShowDialog() != DialogResult.OK)
                    return;

                // The cursor in use before the import is saved and put back after the import and
                // refresh.
                Cursor oSavedCursor = Cursor;
                Cursor = Cursors.WaitCursor;
                string sFilename = oDialog.FileName;

                xRIOSettingsImporter oImporter = new xRIOSettingsImporter();
                oImporter.ReadXRIOSettings(m_oRelay, sFilename);
                this.NotifyModelChanged(true);

                Cursor = oSavedCursor;
            }
        }

        /// <summary>
        /// Executes the relay's user settings script binding.
        /// </summary>
        private void RunUserScript()
        {
            // Disables the whole top-level window while the binding runs, so no other input
            // reaches the application. It is re-enabled afterwards.
            Cursor = Cursors.WaitCursor;
            TopLevelControl.Enabled = false;

            PSDispatcher.ExecuteBinding(m_oRelay.OnUserSettingsButtonBinding, m_oRelay.FormulaContext, false, true);

            TopLevelControl.Enabled = true;
            Cursor = Cursors.Default;

            // The script may have changed any settings, so the grids are always refreshed.
            NotifyModelChanged(true);
        }

        private void BuildReadWriteMenu()
        {
            // Items are added in the order fixed by the RW_ constants. The group item starts with
            // group 0 in its text, and btnReadWrite_Click replaces that on every showing.
            XPMenus.ParentBarItem oParent = MenuHelper.CreateParentItem(string.Empty);

            // if these items change, update constants to match
            //   Just don't BREAK them!
            MenuHelper.AddItem(oParent, SR.RelaySettings_TextGlobal, menuReadWrite_Clicked, EButtonHint.CsvGlobal);
            MenuHelper.AddItem(oParent, SR.RelaySettings_TextGroup(0), menuReadWrite_Clicked, EButtonHint.CsvGroup);
            MenuHelper.AddItem(oParent, SR.RelaySettings_XRIO, menuReadWrite_Clicked, EButtonHint.XRIO);
            // The separator index equals the three items added so far, so it falls just before the
            // user-script item.
            oParent.SeparatorIndices.Add(oParent.Items.Count);
            // The script label starts empty and is filled with the binding's label when the menu
            // opens for reading.
            MenuHelper.AddItem(oParent, SR.RelaySettings_UserScript(""), menuReadWrite_Clicked, EButtonHint.UserScript);

            m_oMenuReadWrite = new XPMenus.PopupMenu();
            m_oMenuReadWrite.ParentBarItem = oParent;
        }

        private void BuildMoveItemPopupMenu()
        {
            // The move submenu comes from the shared builder. Its BeforePopup hook sets the target
            // row, clipboard rows and item states before each showing.
            m_oMenuMoveItem = new XPMenus.PopupMenu();
            m_oMenuMoveItem.ParentBarItem = CommonMenuElements.BuildMoveItemSubmenu(new EventHandler(moveItemMenu_Click));
            m_oMenuMoveItem.BeforePopup += moveItemMenu_BeforePopup;

            // Null means no specific grid; the paste items are appended after the move items.
            DecorateMenuWithPasteItems(m_oMenuMoveItem, null);
        }

        /// <summary>
        /// Appends a plain Paste item and an Insert submenu with Before as item 0 and After as item
        /// 1. Both BeforePopup handlers depend on these being the last two items and on Before
        /// coming first.
        /// </summary>
        private void DecorateMenuWithPasteItems(XPMenus.PopupMenu oMenu, StyledGrid oGrid)
        {
            XPMenus.ParentBarItem itsPaste = MenuHelper.CreateParentItem(SR.RelaySettings_InsertItem);
            MenuHelper.AddItem(itsPaste, SR.RelaySettings_InsertBefore, PasteItemMenu_Click, EPasteHint.Before);
            MenuHelper.AddItem(itsPaste, SR.RelaySettings_InsertAfter, PasteItemMenu_Click, EPasteHint.After);

            MenuHelper.AddItem(oMenu.ParentBarItem, SR.RelaySettings_Paste, PasteItemMenu_Click, EPasteHint.Simple);
            MenuHelper.AddItem(oMenu.ParentBarItem, itsPaste);

            // Separator ahead of the paste items...

            oMenu.ParentBarItem.SeparatorIndices.Add(oMenu.ParentBarItem.Items.Count - 2);
        }

        /// <summary>
        /// Before inserts at the target position, After one past it. Each clipboard row goes to
        /// destination + row, which keeps the clipboard order; for example, target 2 with After and
        /// three rows fills positions 3, 4 and 5.
        /// </summary>
        private bool InsertNewSettingsFromClipboard(EPasteHint eHint)
        {
            bool bChanged = false;
            int ixDest = m_ixTargetSettingPos + (eHint == EPasteHint.Before ? 0 : 1);

            if (null != m_aasClipboardTextRows)
            {
                for (int iRow = 0; iRow < m_aasClipboardTextRows.GetLength(0); ++iRow)
                {
                    // Column 0 gives the name, made unique first. Column 1 gives the value and
                    // column 2 the comment; any further columns are ignored.
                    int iCol = m_aasClipboardTextRows.GetLength(1);

                    Setting oSetting = m_oRelay.InsertSetting(m_bIsActiveGlobalGrid,
                        ixDest + iRow, String.Empty);
                    oSetting.Symbol = UniqueSettingName(m_aasClipboardTextRows[iRow, 0]);
                    if (iCol > 1)
                    {
                        oSetting.Value = m_aasClipboardTextRows[iRow, 1];
                        if (iCol > 2)
                            oSetting.Comment = m_aasClipboardTextRows[iRow, 2];
                    }
                    bChanged = true;
                }
            }
            // True when at least one clipboard row was inserted; the result decides whether the
            // model is reported as changed.
            return bChanged;
        }

        /// <summary>
        /// Keeps the base name if it is free. Otherwise it tries base_(copy), then base_(copy)_2,
        /// base_(copy)_3 and so on. For example, when "Ipk" and "Ipk_(copy)" both exist, the loop
        /// runs twice and returns "Ipk_(copy)_2".
        /// </summary>
        private string UniqueSettingName(string sBaseName)
        {
            int ixDup = 2;
            bool bAddNoIx = true;
            string sUnique = sBaseName;
            while (m_oRelay.SettingNameExists(sUnique))
            {
                sUnique = sBaseName
                    + "_(copy)"
                    + (bAddNoIx ? String.Empty : "_" + ixDup++);

                if (bAddNoIx)
                    bAddNoIx = false;
            }
            return sUnique;
        }

        private void FixupCompareButtonLabel(int icSelectedRows)
        {
            string sLabel;
            // One selected row compares against the current settings and two compare the pair.
            // Zero or three or more rows show the generic caption and disable the button.
            switch (icSelectedRows)
            {
                case 1:
                    sLabel = SR.RelaySettings_BtnCompareCurrent;
                    break;

                case 2:
                    sLabel = SR.RelaySettings_BtnCompareSnaps;
                    break;

                default:
                    sLabel = SR.RelaySettings_BtnCompare;
                    break;
            }

            gridSnapshot[BNR, CMP].Description = sLabel;
            gridSnapshot[BNR, CMP].Enabled = icSelectedRows > 0 && icSelectedRows < 3;
        }

        /// <summary>
        /// Maps the current screen cursor position to a grid row. BeforePopup handlers call it
        /// while the cursor is still where the user right-clicked.
        /// </summary>
        private int GridRowFromCursor(GridControl oGrid)
        {
            int ixRow, ixCol;
            Point point = oGrid.PointToClient(Cursor.Position);
            oGrid.ViewLayout.PointToClientRowCol(point, out ixRow, out ixCol, true,
                GridCellSizeKind.ActualSize);
            return ixRow;
        }

        /// <summary>
        /// Only the header of the grid's current sort column is touched. Any existing arrow prefix
        /// is stripped, and the arrow for the current direction is put back only while m_bNeedsSort
        /// is set. For example, "Name" sorted descending becomes "▼  Name".
        /// </summary>
        private void FixupSortCue(bool bIsGlobal)
        {
            string sCurrent = (bIsGlobal ? gridGlobalSettings : gridGroupSettings)[HD2,
                bIsGlobal ? m_ixGloSortColumn : m_ixGrpSortColumn].Text;
            if (sCurrent.StartsWith(UP_ARROW) || sCurrent.StartsWith(DN_ARROW))
                sCurrent = sCurrent.Substring(3);

            if (m_bNeedsSort)
            {
                sCurrent = ((bIsGlobal ? m_bGloSortAscending : m_bGrpSortAscending)
                          ? UP_ARROW
                          : DN_ARROW)
                          + "  "
                          + sCurrent;
            }

            (bIsGlobal ? gridGlobalSettings : gridGroupSettings)[HD2,
                bIsGlobal ? m_ixGloSortColumn : m_ixGrpSortColumn].Text = sCurrent;
        }
        #endregion
        #region Layout
        /// <summary>
        /// This approach won't work if the grids get wider than their containing panel, in
        /// which case we'd have to switch to a more-complicated algorithm to wrap in the groups.
        /// </summary>
        void DoLayout()
        {
            #region Main settings grids, centred side by side
            // Returns at once while layout is suppressed, as it is during construction and resync.
            if (m_bSuppressLayout) return;
            SuspendLayout();
            // Width of both settings grids, each with 25 pixels of padding, plus a 5-pixel gap.
            // For example, grids of 480 and 490 give 1025, which in a 1200-pixel panel centres the
            // pair at left 87.
            int iTotalWidth = gridGlobalSettings.ExactWidth + 25 + gridGroupSettings.ExactWidth + 25 + 5;
            gridGlobalSettings.Left = Math.Max(3,
                (splitContainer1.Panel1.ClientRectangle.Width - iTotalWidth)/2);
            // The group grid follows 5 pixels to the right of the global grid.
            gridGroupSettings.Left = 5 + gridGlobalSettings.Right;
            // Right-aligns the group selector 50 pixels inside the group grid's right edge.
            gridSelectGroup.Left = gridGroupSettings.Right - gridSelectGroup.ExactWidth - 50;

            // Each grid is fitted to its padded width and to the panel height less 30 pixels.
            gridGlobalSettings.FitExactWithinSize(25 + gridGlobalSettings.ExactWidth,
                splitContainer1.Panel1.Height - 25 - 5);

            gridGroupSettings.FitExactWithinSize(25 + gridGroupSettings.ExactWidth,
                splitContainer1.Panel1.Height - 25 - 5);

            #endregion
            #region Settings history grid
            // Centres the snapshot grid by the same rule, never closer than 3 pixels to the left
            // edge.
            gridSnapshot.Left = Math.Max(3,
                (splitContainer1.Panel1.ClientRectangle.Width - gridSnapshot.ExactWidth - 25)/2);

            gridSnapshot.FitExactWithinSize(gridSnapshot.ExactWidth + 25,
                splitContainer1.Panel1.Height - 25 - 5);
            #endregion
            // Resumes without forcing an immediate layout pass, which would call OnLayout and so
            // DoLayout again.
            ResumeLayout(false);
        }
        #endregion
        #region Action Stack Support
        
        /// <summary>
        /// Adds a user-created snapshot to the relay, using the relay's unique label and the
        /// current user name. The last list index is reported as the new snapshot's position.
        /// </summary>
        private SettingsSnapshot NewSettingsSnapshot(out int ixRow)
        {
            SettingsSnapshot oSnap = m_oRelay.AddSettingsSnapshot(
                m_oRelay.UniqueSnapshotLabel, ProtSuite.UserName,
                ESettingsSnapshot.STUserCreated.ToString(), true);

            List<SettingsSnapshot> SnapList = m_oRelay.SettingsSnapshots;

            ixRow = SnapList.Count - 1;

            return oSnap;
        }

        /// <summary>
        /// The Contains check keeps a snapshot already in the list from being inserted twice. The
        /// snapshot grid is refreshed either way.
        /// </summary>
        private void AddSettingsSnapshot(SettingsSnapshot oSnap, int iIndex)
        {
            List<SettingsSnapshot> SnapList = m_oRelay.SettingsSnapshots;

            if (!SnapList.Contains(oSnap))
                SnapList.Insert(iIndex, oSnap);
            ResyncSingleGridToModel((BoundGrid) gridSnapshot, false);
        }

        private void DeleteSettingsSnapshot(int ixRow)
        {
            // Removes by list index through the relay, then refreshes the snapshot grid.
            m_oRelay.RemoveSnapshotAt(ixRow);
            ResyncSingleGridToModel((BoundGrid) gridSnapshot, false);
        }

        private Setting NewSetting(int ixPos, bool bGlobal)
        {
            // Creates a setting with an empty name in the global node or the active group, at the
            // given model position.
            Setting oSetting = m_oRelay.InsertSetting(bGlobal, ixPos, String.Empty);
            return oSetting;
        }
        private void AddSetting(Setting oSetting, int ixPos, bool bGlobal)
        {
            // The node is resolved at call time: −1 for global, otherwise the group active when
            // the action runs.
            SettingsNode oNode = m_oRelay.GetNonRCENode(bGlobal ? -1 : m_oRelay.ActiveSettingsGroupIndex);

            // Inserting only when absent keeps a setting from appearing twice in the node.
            if (!oNode.Settings.Contains(oSetting))
                oNode.Settings.Insert(ixPos, oSetting);
        }

        private void DeleteSetting(int ixPos, bool bGlobal)
        {
            // Need to use the actual insertion position, independent of sorting
            if (bGlobal)
                m_oRelay.RemoveSettingAt(m_oRelay.GetNonRCENode(-1), ixPos);
            else
                m_oRelay.RemoveSettingAt(m_oRelay.GetNonRCENode(m_oRelay.ActiveSettingsGroupIndex), ixPos);
        }
        #endregion
        #region Boiler Plate
        /// <summary>
        /// We hope indirectly through UndoRedoAction.
        /// </summary>
        protected override bool SupportsUndoRedo { get { return true; } }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.splitContainer1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.gridSelectGroup = new Obsaro.UI.Grid.BoundGrid();
            this.gridGroupSettings = new Obsaro.UI.Grid.BoundGrid();
            this.gridGlobalSettings = new Obsaro.UI.Grid.BoundGrid();
            this.gridSnapshot = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGlobalSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSnapshot)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainer1.Panel1.Controls.Add(this.gridSelectGroup);
            this.splitContainer1.Panel1.Controls.Add(this.gridGroupSettings);
            this.splitContainer1.Panel1.Controls.Add(this.gridGlobalSettings);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainer1.Panel2.Controls.Add(this.gridSnapshot);
            this.splitContainer1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainer1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainer1.Size = new System.Drawing.Size(1240, 655);
            this.splitContainer1.SplitterDistance = 275;
            this.splitContainer1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Style10;
            this.splitContainer1.TabIndex = 30;
            this.splitContainer1.Text = "splitContainerAdv1";
            // 
            // gridSelectGroup
            // 
            this.gridSelectGroup.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridSelectGroup.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.StartEditing;
            this.gridSelectGroup.ColCount = 2;
            this.gridSelectGroup.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 127),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 48),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 98),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 300),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 21)});
            this.gridSelectGroup.DefaultColWidth = 100;
            this.gridSelectGroup.DefaultRowHeight = 23;
            this.gridSelectGroup.ForceGridToExactSize = false;
            this.gridSelectGroup.ForceVerticalFitToParent = false;
            this.gridSelectGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridSelectGroup.HighlightFrozenLine = false;
            this.gridSelectGroup.HMargin = 10;
            this.gridSelectGroup.HorizontalThumbTrack = true;
            this.gridSelectGroup.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridSelectGroup.HScrollPixel = true;
            this.gridSelectGroup.Location = new System.Drawing.Point(636, 169);
            this.gridSelectGroup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridSelectGroup.MaxRows = -1;
            this.gridSelectGroup.Name = "gridSelectGroup";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.BorderMargins.Right = 3;
            gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle2.StyleInfo.Text = "$Select Group";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "";
            this.gridSelectGroup.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3});
            this.gridSelectGroup.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.gridSelectGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridSelectGroup.RowCount = 1;
            this.gridSelectGroup.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridSelectGroup.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDisplayText;
            this.gridSelectGroup.Size = new System.Drawing.Size(202, 56);
            this.gridSelectGroup.SizingParent = this.splitContainer1.Panel2;
            this.gridSelectGroup.SmartSizeBox = false;
            this.gridSelectGroup.TabIndex = 6;
            this.gridSelectGroup.ThemesEnabled = true;
            this.gridSelectGroup.UseNewLayoutApproach = false;
            this.gridSelectGroup.VerticalThumbTrack = true;
            this.gridSelectGroup.VMargin = 10;
            this.gridSelectGroup.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridSelectGroup.VScrollPixel = true;
            this.gridSelectGroup.WatermarkString = null;
            this.gridSelectGroup.WrapByColumns = false;
            // 
            // gridGroupSettings
            // 
            this.gridGroupSettings.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridGroupSettings.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.StartEditing;
            this.gridGroupSettings.ColCount = 6;
            this.gridGroupSettings.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 21)});
            this.gridGroupSettings.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 5)});
            this.gridGroupSettings.DefaultColWidth = 100;
            this.gridGroupSettings.DefaultRowHeight = 23;
            this.gridGroupSettings.ForceGridToExactSize = false;
            this.gridGroupSettings.ForceVerticalFitToParent = false;
            this.gridGroupSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridGroupSettings.HighlightFrozenLine = false;
            this.gridGroupSettings.HMargin = 10;
            this.gridGroupSettings.HorizontalThumbTrack = true;
            this.gridGroupSettings.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridGroupSettings.HScrollPixel = true;
            this.gridGroupSettings.Location = new System.Drawing.Point(523, 5);
            this.gridGroupSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridGroupSettings.MaxRows = -1;
            this.gridGroupSettings.Name = "gridGroupSettings";
            this.gridGroupSettings.Properties.MarkColHeader = false;
            this.gridGroupSettings.Properties.MarkRowHeader = false;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle4.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle5.StyleInfo.BaseStyle = "";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle6.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle8.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle8.StyleInfo.Text = "$Protection Settings - Group 1";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 2, 6);
            gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle10.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle11.StyleInfo.Text = "#";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle12.StyleInfo.Text = "$Name";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle13.StyleInfo.Text = "$Value";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle14.StyleInfo.Text = "$Comments";
            this.gridGroupSettings.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14});
            this.gridGroupSettings.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.gridGroupSettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridGroupSettings.RowCount = 4;
            this.gridGroupSettings.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridGroupSettings.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDisplayText;
            this.gridGroupSettings.Size = new System.Drawing.Size(512, 138);
            this.gridGroupSettings.SizingParent = this.splitContainer1.Panel2;
            this.gridGroupSettings.SmartSizeBox = false;
            this.gridGroupSettings.TabIndex = 5;
            this.gridGroupSettings.ThemesEnabled = true;
            this.gridGroupSettings.UseNewLayoutApproach = false;
            this.gridGroupSettings.VerticalThumbTrack = true;
            this.gridGroupSettings.VMargin = 10;
            this.gridGroupSettings.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridGroupSettings.VScrollPixel = true;
            this.gridGroupSettings.WatermarkString = null;
            this.gridGroupSettings.WrapByColumns = false;
            // 
            // gridGlobalSettings
            // 
            this.gridGlobalSettings.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridGlobalSettings.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.StartEditing;
            this.gridGlobalSettings.ColCount = 6;
            this.gridGlobalSettings.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 21)});
            this.gridGlobalSettings.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 5)});
            this.gridGlobalSettings.DefaultColWidth = 100;
            this.gridGlobalSettings.DefaultRowHeight = 23;
            this.gridGlobalSettings.ForceGridToExactSize = false;
            this.gridGlobalSettings.ForceVerticalFitToParent = false;
            this.gridGlobalSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridGlobalSettings.HighlightFrozenLine = false;
            this.gridGlobalSettings.HMargin = 10;
            this.gridGlobalSettings.HorizontalThumbTrack = true;
            this.gridGlobalSettings.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridGlobalSettings.HScrollPixel = true;
            this.gridGlobalSettings.Location = new System.Drawing.Point(6, 4);
            this.gridGlobalSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridGlobalSettings.MaxRows = -1;
            this.gridGlobalSettings.Name = "gridGlobalSettings";
            this.gridGlobalSettings.Properties.MarkColHeader = false;
            this.gridGlobalSettings.Properties.MarkRowHeader = false;
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle15.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle16.StyleInfo.BaseStyle = "";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle17.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle19.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle19.StyleInfo.Text = "$Protection Settings - Global";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 2, 6);
            gridRangeStyle20.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle21.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle22.StyleInfo.Text = "#";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle23.StyleInfo.Text = "$Name";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle24.StyleInfo.Text = "$Value";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle25.StyleInfo.Text = "$Comments";
            this.gridGlobalSettings.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25});
            this.gridGlobalSettings.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.gridGlobalSettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridGlobalSettings.RowCount = 4;
            this.gridGlobalSettings.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridGlobalSettings.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDisplayText;
            this.gridGlobalSettings.Size = new System.Drawing.Size(502, 138);
            this.gridGlobalSettings.SizingParent = this.splitContainer1.Panel2;
            this.gridGlobalSettings.SmartSizeBox = false;
            this.gridGlobalSettings.TabIndex = 4;
            this.gridGlobalSettings.ThemesEnabled = true;
            this.gridGlobalSettings.UseNewLayoutApproach = false;
            this.gridGlobalSettings.VerticalThumbTrack = true;
            this.gridGlobalSettings.VMargin = 10;
            this.gridGlobalSettings.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridGlobalSettings.VScrollPixel = true;
            this.gridGlobalSettings.WatermarkString = null;
            this.gridGlobalSettings.WrapByColumns = false;
            // 
            // gridSnapshot
            // 
            this.gridSnapshot.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridSnapshot.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.StartEditing;
            this.gridSnapshot.ColCount = 6;
            this.gridSnapshot.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 108),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 182),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 21)});
            this.gridSnapshot.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 1, 5)});
            this.gridSnapshot.DefaultColWidth = 100;
            this.gridSnapshot.DefaultRowHeight = 23;
            this.gridSnapshot.ForceGridToExactSize = false;
            this.gridSnapshot.ForceVerticalFitToParent = false;
            this.gridSnapshot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridSnapshot.HighlightFrozenLine = false;
            this.gridSnapshot.HMargin = 10;
            this.gridSnapshot.HorizontalThumbTrack = true;
            this.gridSnapshot.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridSnapshot.HScrollPixel = true;
            this.gridSnapshot.Location = new System.Drawing.Point(319, 14);
            this.gridSnapshot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridSnapshot.MaxRows = -1;
            this.gridSnapshot.Name = "gridSnapshot";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle26.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle27.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle28.StyleInfo.BaseStyle = "";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle29.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle29.StyleInfo.Text = "$Protection Settings History";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle30.StyleInfo.BorderMargins.Bottom = 1;
            gridRangeStyle30.StyleInfo.BorderMargins.Left = 10;
            gridRangeStyle30.StyleInfo.BorderMargins.Right = 10;
            gridRangeStyle30.StyleInfo.BorderMargins.Top = 1;
            gridRangeStyle30.StyleInfo.CellType = "PushButton";
            gridRangeStyle30.StyleInfo.Description = "$Compare";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle31.StyleInfo.CellType = "PushButton";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 2, 6);
            gridRangeStyle32.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle33.StyleInfo.Text = "$Name";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle34.StyleInfo.Text = "$Created";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle35.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle35.StyleInfo.Text = "$Operator";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle36.StyleInfo.Text = "$Type";
            this.gridSnapshot.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36});
            this.gridSnapshot.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.gridSnapshot.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridSnapshot.RowCount = 6;
            this.gridSnapshot.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridSnapshot.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDisplayText;
            this.gridSnapshot.Size = new System.Drawing.Size(567, 193);
            this.gridSnapshot.SizingParent = this;
            this.gridSnapshot.SmartSizeBox = false;
            this.gridSnapshot.TabIndex = 2;
            this.gridSnapshot.ThemesEnabled = true;
            this.gridSnapshot.UseNewLayoutApproach = false;
            this.gridSnapshot.VerticalThumbTrack = true;
            this.gridSnapshot.VMargin = 10;
            this.gridSnapshot.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridSnapshot.VScrollPixel = true;
            this.gridSnapshot.WatermarkString = null;
            this.gridSnapshot.WrapByColumns = false;
            // 
            // SettingsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "SettingsPanel";
            this.Size = new System.Drawing.Size(1240, 655);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGlobalSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSnapshot)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion

        #endregion
        
        #region SettingsComparer Class
        /// <summary>
        /// Orders settings for display by the clicked header column. Name, value and comment use
        /// natural string ordering, and the number column uses model position (UIIndex).
        /// </summary>
        private class SettingsComparer : IComparer<Setting>
        {
            private int m_ixCol;
            private int m_iFlip;

            public SettingsComparer(int ixCol, bool bAscending)
            {
                m_ixCol = ixCol;
                // Multiplier applied to every result: 1 keeps ascending order and −1 reverses it.
                m_iFlip = bAscending ? 1 : -1;
            }

            public int Compare(Setting o1, Setting o2)
            {
                int iCompared = 0;
                switch (m_ixCol)
                {
                    case NAM:
                        iCompared = NaturalStringSorter.Compare(o1.Symbol, o2.Symbol);
                        break;

                    case VAL:
                        iCompared = NaturalStringSorter.Compare(o1.Value, o2.Value);
                        break;

                    case COM:
                        iCompared = NaturalStringSorter.Compare(o1.Comment, o2.Comment);
                        break;

                    default:
                        // The number column and any unlisted column compare model positions; for
                        // example, UIIndex 4 against 2 gives 2, placing the first setting after
                        // the second when ascending.
                        iCompared = o1.UIIndex - o2.UIIndex;
                        break;
                }
                // Reversal is done by negating the result; for example, 2 becomes −2 when sorting
                // descending.
                return iCompared * m_iFlip;
            }
        } 
        #endregion

    }
}
