/*
 * Shows a test plan's steps in an editable grid, with a header grid of plan-wide settings above it
 * and a small overlay grid for the settings group and the hide-disabled preference. Each edit
 * becomes an undoable action. The grid infrastructure reports a change by calling CellChanged with
 * the bound data member name; CellChanged picks an UndoRedoAction subclass and passes it to
 * DoAction. The nested action classes then call back into the panel's private methods to apply or
 * reverse the change. ResyncToModel rebuilds all three grids from the dispatcher's current plan
 * and relay, behind a re-entrancy flag. Test rows start at a fixed offset, so row minus offset is
 * the index into the plan's test list.
 */
namespace Obsaro.PSLib.UI
{
    using Obsaro.F6.IO;
    using Obsaro.F6.Model;
    using Obsaro.F6.Preferences;
    using Obsaro.F6.UI;
    using Obsaro.FormulaEngine;
    using Obsaro.Infrastructure;
    using Obsaro.Metadata;
    using Obsaro.Preferences;
    using Obsaro.UI;
    using Obsaro.UI.Formula;
    using Obsaro.UI.Grid;
    using Obsaro.UI.LeafPanels;
    using Obsaro.UI.OuterTabPanels;
    using Obsaro.UI.Shared;
    using Obsaro.Util;
    using Syncfusion.Drawing;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Tools;
    using Syncfusion.Windows.Forms.Tools.XPMenus;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Windows.Forms;
    using F6SR = Obsaro.F6.LocalizedStrings.SR;
    using SR = Obsaro.PSLib.LocalizedStrings.SR;

    /// <summary>
    /// Panel for editing a set of test steps.
    /// </summary>
    /// 
    public class TestStepsPanel : PSLeafPanelBase, ICellChangeListener
    {
        #region Constants
        /// <summary>
        /// First grid row that holds a test. Row 0 is hidden and rows 1 to 3 are frozen header
        /// rows, so test index i sits at row i + 4: test 0 at row 4, test 5 at row 9. Every
        /// conversion between grid row and test index in this class adds or subtracts this value.
        /// </summary>
        private const int s_ixRow1stTest = 4;

        private const int BNR = 1;
        private const int HDR = 2;

        /// <summary>
        /// Column indexes in gridSteps, as bound in ResyncTestsGrid: SEL is the marker column, INS
        /// the insert button, NUM the item number with the move popup, NAM the Label binding, ENB
        /// Enabled, TYP the type text, AUT IncludeInAutorun, COM Comments, REQ RegulatoryRequired,
        /// RUN the last-run timestamp, P_F the status image, MOD and CRE the change stamps, ERR the
        /// formula error count and DEL the drop button.
        /// </summary>
        private const int SEL = 1;
        private const int INS = 2;
        private const int NUM = 3;
        private const int NAM = 4;
        private const int ENB = 5;
        private const int TYP = 6;
        private const int AUT = 7;
        private const int COM = 8;
        private const int REQ = 9;
        private const int RUN = 10;
        private const int P_F = 11;
        private const int MOD = 12;
        /// <summary>
        /// Column 14 has no constant; in each test row it is merged into CRE's covered range, which
        /// spans columns 13 and 14.
        /// </summary>
        private const int CRE = 13;
        private const int ERR = 15;
        private const int DEL = 16;

        /// <summary>
        /// Column indexes in gridOverlay: CHK is the checkbox bound to the HideDisabledTests
        /// preference, and HID is its label cell, whose interior ResyncOverlayGrid copies onto CHK.
        /// </summary>
        private const int CHK = 4;
        private const int HID = 5;

        private const int RCM1 = 2;
        private const int RCM2 = 3;
        private const int LBLC = 2;
        private const int CATG = 4;
        private const int LBLI = 5;
        private const int INTV = 6;
        private const int LBLL = 2;
        private const int DATL = 4;
        private const int LBLD = 5;
        private const int DATD = 6;

        /// <summary>
        /// Tags passed to SetButtonBinding; a button press reaches CellChanged with this string as
        /// sDataMember, which is how the switch there tells button presses from value edits.
        /// </summary>
        private const string INSERT_TEST = "InsertTest";
        private const string DROP_TEST = "DropTest";
        #endregion

        #region Fields
        /// <summary>
        /// Re-entrancy guard for ResyncToModel, set while the grids are rebuilt so that a nested
        /// call made during the rebuild returns at once.
        /// </summary>
        private bool m_bInResync;
        /// <summary>
        /// Set only while gridSteps_SelectedRowChanged moves the selection off a header row, so the
        /// SelectRow call it makes does not run the handler a second time.
        /// </summary>
        private bool m_bInRowSelectionEvent;
        /// <summary>
        /// Captured in gridSteps_CurrentCellKeyDown and read then cleared in gridSteps_KeyDown, so
        /// a Return that closes an active cell editor does not also switch to the Details tab.
        /// </summary>
        private bool m_bWasActiveCurrentCell;

        /// <summary>
        /// Plan being edited; replaced from PSDispatcher.TestPlan on each ResyncToModel and null
        /// when the dispatcher has no plan.
        /// </summary>
        protected ProtectionSuiteTestPlan m_oTestPlan;

        /// <summary>
        /// Add-test menu, built on first use. LicenseUpdated sets it to null so the next insert
        /// click rebuilds it with the current product flags.
        /// </summary>
        private PopupMenu m_oMenuAddTest;
        /// <summary>
        /// Holds either the station battery menu or the inspector menu, whichever CellChanged
        /// builds while the field is null. menuAddTest_Click reads this same field to find the
        /// insert position tag.
        /// </summary>
        private PopupMenu m_oMenuBatteryAddTest;
        private PopupMenu m_oMenuMoveItem;

        /// <summary>
        /// Grid of the last insert button press, stored by CellChanged together with
        /// m_ixCurrentRow. menuAddTest_Click runs later from the popup and builds its
        /// TestStepsInsertDeleteAction against these two values.
        /// </summary>
        private BoundGrid m_oCurrentSrcGrid;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlNorth;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Panel pnlAutorun;
        private FlowLayout flowLayoutErrors;
        private BorderLayout borderLayout1;
        /// <summary>
        /// gridSteps lists one test per row, gridHeader shows plan-wide fields above it, and
        /// gridOverlay floats over the banner row of gridSteps; OnLoad and LayoutThisPanel keep it
        /// there.
        /// </summary>
        private BoundGrid gridSteps;
        private BoundGrid gridHeader;
        private System.Windows.Forms.Panel pnlErrors;
        private System.Windows.Forms.Label lblErrors;
        private System.Windows.Forms.Label lblAutorun;
        private System.Windows.Forms.LinkLabel lnkShowErrors;
        private System.Windows.Forms.LinkLabel lnkSelectAll;
        private System.Windows.Forms.LinkLabel lnkSelectNone;
        private System.Windows.Forms.Panel pnlSouth;
        private FlowLayout flowLayoutAutorun;
        private BoundGrid gridOverlay;

        /// <summary>
        /// Tag choices split from a semicolon-separated localized string; ResyncToModel fills the
        /// collection only while it is empty, so the split happens once per panel.
        /// </summary>
        private StringCollection m_cTagChoices = new StringCollection();
        private int m_ixCurrentRow = -1;
        #endregion

        #region Construction
        /// <summary>
        /// InitializeComponent must run first because InitializeGrids and InitializeLiterals
        /// configure the controls it creates. Event handlers are attached only after the grids are
        /// configured, so that setup does not invoke them.
        /// </summary>
        public TestStepsPanel()
            : base()
        {
            InitializeComponent();

            InitializeGrids();
            InitializeLiterals();

            LicenseUpdated();

            // Fills the parent container; the BorderLayout then splits the panel into north,
            // centre and south strips.
            Dock = DockStyle.Fill;

            this.lnkSelectAll.Click += new EventHandler(this.lnkSelectXX_Click);
            this.lnkSelectNone.Click += new EventHandler(this.lnkSelectXX_Click);
            this.lnkShowErrors.Click += new EventHandler(this.lnkShowErrors_Click);

            this.gridSteps.CellClick += new GridCellClickEventHandler(this.gridSteps_CellClick);
            this.gridSteps.CellDoubleClick += new GridCellClickEventHandler(this.gridSteps_CellDoubleClick);
            this.gridSteps.SelectionChanged += new GridSelectionChangedEventHandler(this.gridSteps_SelectionChanged);
            this.gridSteps.SelectedRowChanged += new SelectedRowChangedEventHandler(this.gridSteps_SelectedRowChanged);
            this.gridSteps.KeyDown += new KeyEventHandler(this.gridSteps_KeyDown);
            this.gridSteps.CurrentCellKeyDown += new KeyEventHandler(this.gridSteps_CurrentCellKeyDown);
        }

        /// <summary/>
        /// 
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; child controls added to Controls are
            // disposed by the base Control.Dispose.
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Whether there are any tests selected.
        /// </summary>
        /// 
        public bool HasSelectedTests
        {
            // Counts every selected grid row, header rows included; gridSteps_SelectionChanged
            // filters header rows out when it builds the multi-select list.
            get { return (this.gridSteps.SelectedRows.Count > 0); }
        }
        #endregion

        #region Handlers of base-class overrides
        /// <summary/>
        /// 
        protected override void OnLoad(EventArgs e)
        {
            // After the base load, the overlay grid is given the same top as gridSteps and brought
            // to the front so that it sits over the steps grid's banner row. The errors panel is
            // also raised above its siblings.
            base.OnLoad(e);
            this.PreferredLocation = new Point(5, 10);
            ExpandTableBanners(this.gridSteps, this.gridOverlay);
            this.pnlErrors.BringToFront();

            this.gridOverlay.Top = this.gridSteps.Top;
            this.gridOverlay.BringToFront();
        }

        /// <summary/>
        /// 
        protected override void OnLayout(LayoutEventArgs e)
        {
            // Each layout pass re-centres the grids through LayoutThisPanel, which suspends layout
            // itself so that its moves do not recurse into this override.
            base.OnLayout(e);

            this.LayoutThisPanel();
        }

        /// <summary/>
        /// 
        public override void OnActivated()
        {
            // Activation discards the add-test menu so that it is rebuilt with the current product
            // flags, then focuses the steps grid for keyboard navigation.
            base.OnActivated();
            this.LicenseUpdated();
            this.gridSteps.Focus();
        }

        /// <summary>
        /// Discards the add test menu so that it is rebuilt for the current license.
        /// </summary>
        /// 
        private void LicenseUpdated()
        {
            // Only the standard menu is reset; m_oMenuBatteryAddTest keeps whatever CellChanged
            // built.
            this.m_oMenuAddTest = null;
        }
        #endregion

        #region Handlers for other events
        /// <summary>
        /// Handles change of current row within the step's test step grid.
        /// </summary>
        /// <param name="sender"/>
        /// <param name="e"/>
        /// 
        private void gridSteps_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            // Ignores the notification raised by this handler's own SelectRow call.
            if (m_bInRowSelectionEvent)
                return;

            // Header rows cannot stay selected: a selection above the first test row is pushed to
            // that row. The flag around the call blocks re-entry, and the return leaves the
            // dispatcher's selection unchanged for this event.
            if (e.NewRow < TestStepsPanel.s_ixRow1stTest)
            {
                this.m_bInRowSelectionEvent = true;
                this.gridSteps.SelectRow(TestStepsPanel.s_ixRow1stTest);
                this.m_bInRowSelectionEvent = false;
                return;
            }

            // Row 7, for example, becomes test index 3. The dispatcher selects it without a
            // refresh, and the plan's current test is then copied into the base class field.
            this.PSDispatcher.SelectTestAt(e.NewRow - TestStepsPanel.s_ixRow1stTest, false);
            base.m_oTest = this.m_oTestPlan.Test;
        }

        /// <summary>
        /// Handles change of current selection within the step's test step grid.
        /// </summary>
        /// <param name="sender"/>
        /// <param name="e"/>
        /// 
        private void gridSteps_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // remove any old records to avoid inadvertent operations later
            this.PSDispatcher.MultiSelectTestsList.Clear();

            // add all potential multi select tests to list
            foreach (int index in gridSteps.SelectedRows)
            {
                // Skips header rows. The column-0 cell of each test row carries that row's test
                // object as its Tag, set in ResyncTestsGrid, so the rebuilt list follows the order
                // of SelectedRows.
                if (index >= TestStepsPanel.s_ixRow1stTest)
                {
                    this.PSDispatcher.MultiSelectTestsList.Add((ProtectionSuiteTestBase)this.gridSteps[index, 0].Tag);
                }
            }

            // set the enabled state of the 'Add Test' button on the hint bar
            (this.Dispatcher.MainForm.FindOuterTabPanelBySelector(EPSMainTabs.TestPlan) as OuterTabPanelBase).HintControls[1].Enabled
                = this.gridSteps.SelectedRows.Count.Equals(1);
        }

        /// <summary>
        /// Handles mouse click on a cell in the test steps grid.
        /// </summary>
        /// <param name="sender"/>
        /// <param name="e"/>
        /// 
        private void gridSteps_CellClick(object sender, GridCellClickEventArgs e)
        {
            // Clicking the marker column of a test row while exactly one row is selected switches
            // to the Details tab; with several rows selected the user stays on this panel.
            if (e.ColIndex == SEL && e.RowIndex >= TestStepsPanel.s_ixRow1stTest && this.gridSteps.SelectedRows.Count == 1)
                SelectOuterDetailsTab();
        }

        /// <summary>
        /// Handles mouse double click on a cell in the test steps grid.
        /// </summary>
        /// <param name="sender"/>
        /// <param name="e"/>
        /// 
        private void gridSteps_CellDoubleClick(object sender, GridCellClickEventArgs e)
        {
            // A double-click anywhere in a test row does the same, again only for a single
            // selection.
            if (e.RowIndex >= TestStepsPanel.s_ixRow1stTest && this.gridSteps.SelectedRows.Count == 1)
                SelectOuterDetailsTab();
        }

        /// <summary>
        /// Handles key down on the current cell in the test steps grid.
        /// </summary>
        /// <param name="sender"/>
        /// <param name="e"/>
        /// 
        private void gridSteps_CurrentCellKeyDown(object sender, KeyEventArgs e)
        {
            // Is there an active cell editor?
            // Check it before the key down event occurs or the value will be not set.
            this.m_bWasActiveCurrentCell = gridSteps.CurrentCell.IsActive;
        }

        /// <summary>
        /// Handles key down on the test steps grid.
        /// </summary>
        /// <param name="sender"/>
        /// <param name="e"/>
        /// 
        private void gridSteps_KeyDown(object sender, KeyEventArgs e)
        {
            // Read before deciding whether Return should navigate; SelectedRow supplies the row
            // used in the column test below.
            GridCurrentCell currentCell = this.gridSteps.CurrentCell;
            int ixRow = this.gridSteps.SelectedRow;
            // Because && binds tighter than ||, this is true when there is no current cell or the
            // column index is negative, or else when the column is CRE or later on a test row with
            // exactly one row selected. For example, column 13 on row 6 with one row selected
            // gives true; column 4 on the same row gives false.
            bool bNavColumn = currentCell == null ||
                        !currentCell.HasCurrentCell ||
                        currentCell.ColIndex < 0 ||
                        currentCell.ColIndex >= CRE &&
                        ixRow >= s_ixRow1stTest &&
                        this.gridSteps.SelectedRows.Count == 1;

            // Navigates only when the key did not commit an editor that was active beforehand; the
            // flag is then reset so that the next Return is judged afresh.
            if (e.KeyCode == Keys.Return && bNavColumn && !m_bWasActiveCurrentCell)
                SelectOuterDetailsTab();

            // Reset it
            m_bWasActiveCurrentCell = false;
        }

        /// <summary>
        /// Handles various changes to grid contents.
        /// </summary>
        /// <param name="oSrcGrid"/>
        /// <param name="ixRow"/>
        /// <param name="ixCol"/>
        /// <param name="oDataSource"/>
        /// <param name="sDataMember"/>
        /// <param name="oTag"/>
        /// <param name="oNewValue"/>
        /// <param name="oOldValue"/>
        /// 
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool bRequiresFullResync = false;
            UndoRedoAction oDataChangeAction = null;

            // Dispatches on the bound data member name. Each case builds the undo action that
            // records the old value. Cases that return skip DoAction, the change notification and
            // the modification stamp at the end.
            switch (sDataMember)
            {
                case "SettingsGroupNumber":
                    {
                        // The grid shows groups numbered from 1, while the relay and descriptor
                        // use a 0-based index: entering 3 selects index 2. The action captures the
                        // descriptor's current index before GroupSettingSwap overwrites it, so the
                        // previous group can be restored.
                        int ixNewGroupNumber = (int)oNewValue - 1;
                        oDataChangeAction = new GroupSettingSwapAction(this.PSDispatcher.TestPlanDescriptor.SettingsGroupIndex, oSrcGrid, ixRow, ixCol, this);
                        GroupSettingSwap(ixNewGroupNumber, oSrcGrid, ixRow, ixCol, false);
                        break;
                    }
                case "Label":
                    {
                        // In gridSteps a label edit creates no undo action here, and for a
                        // disabled test the navigator is not refreshed either. A label edit in the
                        // header grid is recorded as an ordinary cell change.
                        if (oSrcGrid == this.gridSteps)
                        {
                            if (!base.m_oTest.Enabled.CurrentValue)
                                break;

                            ((PSMainForm)this.Dispatcher.MainForm).UpdateTestNavigator((TestBase)oDataSource);
                        }
                        else if (oSrcGrid == this.gridHeader)
                        {
                            oDataChangeAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                        }
                        break;
                    }
                case INSERT_TEST:
                    {
                        PopupMenu oMenu;

                        // Menu choice, checked in order: station battery relay first, then
                        // inspector product, otherwise the full menu. The two special menus share
                        // one field, and menuAddTest_Click uses the same condition to find the
                        // menu it reads.
                        if (this.m_oRelay.IsStationBattery)
                        {
                            if (this.m_oMenuBatteryAddTest == null)
                                BuildBatteryAddTestMenu(ProtSuite.IsDeveloperProduct);

                            oMenu = this.m_oMenuBatteryAddTest;
                        }
                        else if (ProtSuite.IsInspectorProduct)
                        {
                            if (this.m_oMenuBatteryAddTest == null)
                                BuildInspectorsAddTestMenu(ProtSuite.IsDeveloperProduct);

                            oMenu = this.m_oMenuBatteryAddTest;
                        }
                        else
                        {
                            if (this.m_oMenuAddTest == null)
                                BuildPopupMenuAddTest();

                            oMenu = this.m_oMenuAddTest;
                        }

                        // Stores a 1-based insert position on the menu's parent item. The button
                        // on the header row (row 3) gives 0, so a test is inserted before the
                        // first one; the button on row 6 (test 2) gives 3, so a test is inserted
                        // after that test.
                        oMenu.ParentBarItem.Tag = 1 + ixRow - s_ixRow1stTest;

                        // Remembered for menuAddTest_Click, which builds the undo action only
                        // after the user picks an item.
                        this.m_oCurrentSrcGrid = oSrcGrid;
                        this.m_ixCurrentRow = ixRow;

                        this.gridSteps.ShowPopupMenu(ixRow, ixCol, oMenu);

                        // Returns without an action: nothing has changed yet, and insertion
                        // happens when a menu item is clicked.
                        return;
                    }
                case DROP_TEST:
                    {
                        // When VerifyGridRowDelete returns true, the delete is abandoned and
                        // nothing is recorded.
                        if (VerifyGridRowDelete(oSrcGrid))
                            return;

                        int teststepsIndex = ixRow - s_ixRow1stTest;
                        // Computed from the count before removal. With 5 tests, dropping row 8
                        // (index 4) gives min(4, max(-1, 4)) = 4, so row 8 is selected. With a
                        // single test, dropping row 4 gives 0, so row 4 is selected.
                        int ixSelect = Math.Min(teststepsIndex, Math.Max(-1, m_oTestPlan.Tests.Count - 1));
                        int ixSelectedRow = ixSelect < 0 ? -1 : ixSelect + s_ixRow1stTest;
                        TestBase oTest = m_oTestPlan.Tests[teststepsIndex];
                        // Test-condition records, the proxy and the parent formula context are
                        // captured before removal, because AddTest needs all of them to put the
                        // test back on undo.
                        ClearedTestResults oClearedTestResults = new ClearedTestResults(oTest, this);
                        TestProxy testProxy = ((ProtectionSuiteTestBase)oTest).GetProxy();
                        FormulaContext parentContext = oTest.FormulaContext.Parent;
                        TestStepsActionHolder oHolder = new TestStepsActionHolder(oTest, teststepsIndex, parentContext, testProxy, oClearedTestResults);
                        List<TestStepsActionHolder> holders = new List<TestStepsActionHolder> { oHolder };
                        // Unlike insertion, the holder list is supplied here, and -1 stands in the
                        // test-count slot that only NewEntries reads.
                        oDataChangeAction = new TestStepsInsertDeleteAction(oSrcGrid, ixRow, ixSelectedRow, teststepsIndex, -1, holders, this);
                        break;
                    }
                case "RegulatoryCategoryCode":
                    {
                        // The header grid is rebuilt first, so that the retest interval and due
                        // date cells reflect the new category before the change is recorded.
                        ResyncSingleGridToModel(this.gridHeader, false);
                        oDataChangeAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                        break;
                    }
                case "RegulatoryRequired":
                    {
                        // Both grids are rebuilt from the model before the change is recorded,
                        // because this flag feeds cells in both the header grid and the steps
                        // grid.
                        ResyncSingleGridToModel(this.gridHeader, false);
                        ResyncSingleGridToModel(this.gridSteps, false);
                        oDataChangeAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                        break;
                    }
                case "UserTestInterval_mo":
                    {
                        // oOldValue is the previous interval, and the model already holds the new
                        // one; the action swaps between them and refreshes the due date cell.
                        oDataChangeAction = new RetestDateSwapAction((int)oOldValue, this.m_oTestPlan.UserTestInterval_mo, this);
                        break;
                    }
                case "Enabled":
                    {
                        // EnableCellChangeAction calls EnabledCleanup after applying the change,
                        // so the row's colour, its visibility and the current selection follow the
                        // new state.
                        oDataChangeAction = new EnableCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue, this);
                        break;
                    }
                case "HideDisabledTests":
                    {
                        // The checkbox is bound to session preferences, not to plan data, so it is
                        // not undoable; a full resync reapplies row hiding to every disabled test.
                        this.ResyncToModel();
                        return;
                    }
                default:
                    {
                        oDataChangeAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                        break;
                    }
            }

            // Reached by every case that breaks. The modification stamp on the edited row is then
            // refreshed from the dispatcher's current test.
            this.DoAction(oDataChangeAction);
            this.NotifyModelChanged(bRequiresFullResync);

            if (!bRequiresFullResync && this.PSDispatcher.Test != null)
            {
                this.SetModInfoCell(this.gridSteps, ixRow, MOD, this.PSDispatcher.Test.ChangeInfo.DateModified_utc, this.PSDispatcher.Test.ChangeInfo.ModifiedBy, false);
            }
        }

        /// <summary>
        /// Sets the disabled state of a row to match the value passed in.  If preferences
        /// allow, hides that row if so directed
        /// </summary>
        /// <param name="ixRow"/>
        /// <param name="bDisabled"/>
        /// 
        private void SetRowDisabled(int ixRow, bool bDisabled)
        {
            // Disabled rows are greyed out. When the session preference is on, the row's hidden
            // state also follows bDisabled, so enabling a row while the preference is on unhides
            // it.
            this.gridSteps.SetCellForecolor(bDisabled ? Color.Gray : Color.Black, GridRangeInfo.Row(ixRow));

            if (ProtSuite.SessionF6Preferences.HideDisabledTests)
                this.gridSteps.HideRows[ixRow] = bDisabled;
        }
        #endregion

        #region Controls and interaction
        /// <summary>
        /// Initializes the pieces of the dialog.
        /// </summary>
        /// 
        private void InitializeGrids()
        {
            // Top of Panel - Test Plan details
            this.gridSteps.BeginUpdate();

            // The hidden row 0 and the three frozen header rows make the first test row 4, which
            // matches s_ixRow1stTest.
            this.gridSteps.HideCols[0] = this.gridSteps.HideRows[0] = true;
            this.gridSteps.HeaderRowCount = this.gridSteps.Rows.FrozenCount = 3;
            this.gridSteps.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth;

            this.gridSteps.MarkerColumn = SEL;

            this.gridSteps.UseNewLayoutApproach = true;

            // Insert button on the last header row with tag 0. It lets the user insert before the
            // first test, and it is the only insert button when the plan is empty.
            this.gridSteps.SetButtonBinding(3, INS, this, 0, ECustomCellModel.BreakOutMenu, new string[] { INSERT_TEST });

            this.gridSteps.RowSelectionMode = EGridRowSelectionMode.CellSelect;

            this.gridSteps.Properties.BackgroundColor = Color.AliceBlue;

            this.gridSteps.EndUpdate();

            // within Panel - TestPlan-wide settings
            this.gridHeader.BeginUpdate();

            this.gridHeader.HideCols[0] = this.gridHeader.HideRows[0] = true;

            // Sized exactly to its content; the fifteen drop-down rows serve the retest category
            // list bound in ResyncHeadersGrid.
            this.gridHeader.ForceGridToExactSize = true;
            this.gridHeader.DropDownRowCount = 15;

            // These two cells receive the compliance and due timestamps in ResyncHeadersGrid and
            // are styled like row labels.
            this.gridHeader.SetBaseStyle(EGridBaseStyle.RowHeaderLabel, GridRangeInfo.Cell(3, 4));
            this.gridHeader.SetBaseStyle(EGridBaseStyle.RowHeaderLabel, GridRangeInfo.Cell(3, 6));

            this.gridHeader.EndUpdate();

            // Bottom - Autorun Grid
            this.gridOverlay.BeginUpdate();

            // Like the other grids, the overlay hides its row 0 and column 0, so its single
            // visible row is row 1.
            this.gridOverlay.HideCols[0] = this.gridOverlay.HideRows[0] = true;

            this.gridOverlay.ForceGridToExactSize = true;

            this.gridOverlay.RowSelectionMode = EGridRowSelectionMode.None;

            // Bound to the session preferences object rather than to the plan, so an edit reaches
            // CellChanged as HideDisabledTests.
            this.gridOverlay.SetCheckBoxBinding(1, CHK, this, null, ProtSuite.SessionF6Preferences, "HideDisabledTests");

            // Copies the interior of the steps grid's banner cell, so that the overlay blends into
            // the banner it sits over; the group value cell alone is painted white.
            this.gridOverlay.SetCellInterior(this.gridSteps[1, 3].Interior, GridRangeInfo.Table());
            this.gridOverlay.SetCellInterior(1, 2, new BrushInfo(Color.White));

            this.gridOverlay[1, 1].Borders.All = StyledGrid.s_oBorderNone;
            this.gridOverlay[1, 2].Borders.All = StyledGrid.s_oBorderNone;
            this.gridOverlay[1, 3].Borders.All = StyledGrid.s_oBorderNone;
            this.gridOverlay[1, 5].Borders.All = StyledGrid.s_oBorderNone;
            this.gridOverlay[1, 4].Borders.All = StyledGrid.s_oBorderNone;

            this.gridOverlay[1, 2].Font.Size += 2;

            this.gridOverlay.EndUpdate();
        }

        /// <summary>
        /// Initializes literals.
        /// </summary>
        /// 
        private void InitializeLiterals()
        {
            // Column headings go into the header row two above the first test row, replacing the
            // design-time texts. The heading for RUN lands in a cell merged across columns 10 and
            // 11.
            this.gridSteps[1, 3].Text = SR.TestSteps_Title;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, NAM].Text = SR.TestSteps_Name;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, ENB].Text = SR.TestLists_Enabled;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, TYP].Text = SR.TestSteps_Type;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, AUT].Text = SR.TestSteps_InAutorun;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, COM].Text = SR.TestSteps_Comments;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, REQ].Text = SR.TestSteps_ComplReqd;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, P_F].Text = SR.TestSteps_Eval;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, CRE].Text = SR.TestSteps_Created;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, RUN].Text = SR.TestSteps_LastRun;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, MOD].Text = SR.TestSteps_Modified;
            this.gridSteps[TestStepsPanel.s_ixRow1stTest - 2, ERR].Text = CysaRo.LocalizedStrings.SR.FormulaUI_FormulaErrors;

            // Header grid labels sit in fixed cells that line up with the bindings made in
            // ResyncHeadersGrid; for example, the plan name label is in column 3 and its value in
            // column 4.
            this.gridHeader[1, 1].Text = SR.TestLists_DeviceName;
            this.gridHeader[1, 3].Text = SR.TestLists_PlanName;
            this.gridHeader[1, 5].Text = SR.TestLists_PlanBattery;

            this.gridHeader[2, 2].Text = SR.TestLists_PlanCateg;
            this.gridHeader[2, 5].Text = SR.TestLists_RetestIntv;

            this.gridHeader[3, 2].Text = SR.TestLists_LastDate;
            this.gridHeader[3, 5].Text = SR.TestLists_Retest;

            this.gridOverlay[1, 1].Text = SR.TestLists_SettingsGroup;
            this.gridOverlay[1, HID].Text = SR.TestLists_HideDisabled;

            lblAutorun.Text = SR.TestStepsPnl_Autorun;
            lnkSelectAll.Text = SR.TestStepsPnl_SelectAll;
            lnkSelectNone.Text = SR.TestStepsPnl_SelectNone;
            // Starts at zero; UpdateFormulaErrorDisplay replaces it with the real count on each
            // resync.
            lblErrors.Text = SR.TestStepsPnl_FormulaErrors(0);
            lnkShowErrors.Text = SR.TestStepsPnl_ShowErrors;
        }

        /// <summary/>
        /// 
        private void BuildPopupMenuAddTest()
        {
            // Built by the shared menu builder from the product flags. The BeforePopup hook
            // re-evaluates enabled states and captions each time the menu opens.
            this.m_oMenuAddTest = new PopupMenu();
            this.m_oMenuAddTest.ParentBarItem = CommonMenuElements.BuildAddTestSubMenu(new EventHandler(this.menuAddTest_Click), ProtSuite.IsBasicProduct, ProtSuite.IsDeveloperProduct, Obsaro.F6.UI.F6Dispatcher.IncludeF6TesTFeatures);
            this.m_oMenuAddTest.BeforePopup += new CancelMouseEventHandler(this.menuAddTest_BeforePopup);
        }

        /// <summary>Populate the battery and inspector copies of the add test submenu based on options that were previously saved.</summary>
        /// 
        private void BuildBatteryAddTestMenu(bool bDeveloper)
        {
            // The add test menu
            this.m_oMenuBatteryAddTest = new PopupMenu();

            // Untitled parent item; the battery menu offers the station battery test plus the info
            // group submenu.
            ParentBarItem barTestGroup = MenuHelper.CreateParentItem(string.Empty);

            MenuHelper.AddItem(barTestGroup, F6SR.EPSTestStepType_StationBatteryTest, this.menuAddTest_Click, EPSTestStepType.StationBatteryTest);
            MenuHelper.AddItem(barTestGroup, CommonMenuElements.BuildSubMenuInfoGroup(F6SR.AddTestMenu_InfoGroup, this.menuAddTest_Click, bDeveloper));

            this.m_oMenuBatteryAddTest.ParentBarItem = barTestGroup;
        }
        private void BuildInspectorsAddTestMenu(bool bDeveloper)
        {
            // The add test menu
            this.m_oMenuBatteryAddTest = new PopupMenu();

            ParentBarItem barTestGroup = MenuHelper.CreateParentItem(string.Empty);


            // The inspector menu offers only the info group submenu.
            MenuHelper.AddItem(barTestGroup, CommonMenuElements.BuildSubMenuInfoGroup(F6SR.AddTestMenu_InfoGroup, this.menuAddTest_Click, bDeveloper));

            this.m_oMenuBatteryAddTest.ParentBarItem = barTestGroup;
        }

        /// <summary/>
        /// 
        private void BuildPopupMenuMoveItem()
        {
            // One menu shared by every number cell, attached per row in ResyncTestsGrid; its
            // BeforePopup writes the clicked row's test index into the parent item's Tag.
            this.m_oMenuMoveItem = new PopupMenu();
            this.m_oMenuMoveItem.ParentBarItem = CommonMenuElements.BuildMoveItemSubmenu(new EventHandler(this.moveItemMenu_Click));
            this.m_oMenuMoveItem.BeforePopup += new CancelMouseEventHandler(this.moveItemMenu_BeforePopup);
        }

        /// <summary>
        /// Updates the formula error display.
        /// </summary>
        /// 
        private void UpdateFormulaErrorDisplay()
        {
            // Sums relay-level, plan-level and per-test formula errors, or 0 without a plan. The
            // Show link appears only when the sum is above zero.
            int cErrors = this.PSDispatcher.TestPlan != null ? 
                m_oRelay.FormulaErrorCount + this.PSDispatcher.TestPlan.FormulaErrorCount + this.PSDispatcher.TestPlan.FormulaErrorCountOnlyTests : 0;
            lblErrors.Text = SR.TestStepsPnl_FormulaErrors(cErrors);
            lnkShowErrors.Visible = (cErrors > 0);
        }

        /// <summary>
        /// Selects the next enabled test beginning with the one at the index passed in.  Returns
        /// the index of the test selected, or -1 if there are no enabled tests at or after that
        /// position.
        /// </summary>
        /// <param name="ixSeed"/>
        /// <param name="bRefresh"/>
        /// <returns/>
        /// 
        private int SelectNextEnabledTest(int ixSeed, bool bRefresh)
        {
            // Searches from the seed to the end, then wraps from 0 up to the seed. With 5 tests
            // where only test 1 is enabled and the seed is 3, indexes 3 and 4 fail and then 0 and
            // 1 are checked, so test 1 is selected. This requires a non-null plan.
            for (int i = ixSeed; i < this.PSDispatcher.TestPlan.Tests.Count; i++)
            {
                if (this.PSDispatcher.TestPlan.Tests[i].Enabled.CurrentValue)
                {
                    this.PSDispatcher.SelectTestAt(i, bRefresh);
                    return i;
                }
            }

            for (int i = 0; i < ixSeed; i++)
            {
                if (this.PSDispatcher.TestPlan.Tests[i].Enabled.CurrentValue)
                {
                    this.PSDispatcher.SelectTestAt(i, bRefresh);
                    return i;
                }
            }

            // No enabled test at all clears the dispatcher's selection.
            this.PSDispatcher.SelectTestAt(-1, bRefresh);
            return -1;
        }

        /// <summary>
        /// Manages the layout of this panel in response to changes in size that might resonably be expected.
        /// </summary>
        /// 
        private void LayoutThisPanel()
        {
            // Layout is suspended so that the moves below do not each relayout.
            // ResumeLayout(false) then avoids an immediate pass that would call OnLayout again.
            this.SuspendLayout();

            int iPanelWidth = this.pnlCenter.ClientRectangle.Width;

            // The north strip tracks the header grid's bottom edge plus 5 pixels. The steps grid
            // is fitted into the centre panel less 25-pixel margins.
            this.pnlNorth.Height = this.gridHeader.Bottom + 5;
            this.gridSteps.FitExactWithinSize(iPanelWidth - 25, this.pnlCenter.ClientRectangle.Height - 25 - this.gridSteps.Top);
            // Centres each grid, clamped to a left edge of 1 when the grid is wider than the
            // panel. A 1260-pixel panel with a 1156-pixel grid gives a left edge of 52.
            this.gridHeader.Left = Math.Max(1, (iPanelWidth - this.gridHeader.Width) / 2);
            this.gridSteps.Left = Math.Max(1, (iPanelWidth - this.gridSteps.Width) / 2);
            // Places the overlay's right edge 35 pixels inside the steps grid's right edge.
            this.gridOverlay.Left = this.gridSteps.Right - this.gridOverlay.Width - 35;

            this.ResumeLayout(false);
        }

        /// <summary/>
        /// 
        private void SelectOuterDetailsTab()
        {
            Dispatcher.MainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
        }
        #endregion

        #region Menu handlers
        /// <summary/>
        /// 
        private void lnkSelectXX_Click(object sender, EventArgs e)
        {
            // Snapshots autorun settings before and after the change. An action is recorded only
            // when they differ, so Select All with every box already ticked records nothing. The
            // model has already changed when the action is pushed; the action itself acts only on
            // undo and redo.
            Dictionary<int, bool> cBeforeSetting = GetAutoRunSelections();
            bool bIsSelectAll = sender == this.lnkSelectAll;
            SelectAutoRun(bIsSelectAll);
            Dictionary<int, bool> cAfterSetting = GetAutoRunSelections();

            if (HasChanges(cBeforeSetting, cAfterSetting))
            {
                UndoRedoAction oDataChangeAction = new SelectAutoRunSwapAction(cBeforeSetting, cAfterSetting, this);
                this.DoAction(oDataChangeAction);
            }
        }

        /// <summary>
        /// Sets the autorun checkbox on every test that has no formula behind it.
        /// </summary>
        /// <param name="bSelect"/>
        /// 
        private void SelectAutoRun(bool bSelect)
        {
            // Changes only tests whose autorun cell has a checkbox binding without a formula, the
            // same filter GetAutoRunSelections uses, so the before and after dictionaries share
            // keys. The model and the cell are updated together.
            int cTests = this.m_oTestPlan.Tests.Count;

            for (int i = 0; i < cTests; i++)
            {
                int ixRow = i + s_ixRow1stTest;
                CheckBoxCellBinding oBinding = this.gridSteps[ixRow, AUT].Tag as CheckBoxCellBinding;

                if (oBinding != null && !oBinding.HasFormula)
                {
                    this.m_oTestPlan.Tests[i].IncludeInAutorun.CurrentValue = bSelect;
                    this.gridSteps.SetCellValue(s_ixRow1stTest + i, AUT, bSelect);
                }
            }
        }

        private void lnkShowErrors_Click(object sender, EventArgs e)
        {
            // Collects every formula error in the relay and the plan for a modal dialog, disposes
            // the dialog when it closes, and then recounts.
            FormulaErrorSummaryDialog oDialog = new FormulaErrorSummaryDialog();
            oDialog.RefreshErrorList(this.PSDispatcher, GetAllFormulaErrorsInTestPlan(this.m_oRelay, this.m_oTestPlan));
            oDialog.ShowDialog(this.TopLevelControl);

            oDialog.Dispose();

            UpdateFormulaErrorDisplay();
        }

        /// <summary>
        /// Manages the state of the commands in the add test menu before popup.
        /// </summary>
        /// <param name="sender"/>
        /// <param name="e"/>
        /// 
        private void menuAddTest_BeforePopup(object sender, CancelMouseEventArgs e)
        {
            // Attached only to m_oMenuAddTest. Items are found by their localized captions, so
            // these lookups depend on the captions the shared builder uses.
            ParentBarItem popup = this.m_oMenuAddTest.ParentBarItem;

            int ixPMUTestsMenu = CommonMenuElements.FindMenuItem(popup, F6SR.EPSTestStepType_TransientPlayback);
            // Items before the transient playback item, except the one just before it, follow the
            // relay's protection capability: if that item is at index 5, items 0 to 3 are set. A
            // negative index leaves the loop empty.
            for (var ix = 0; ix < ixPMUTestsMenu - 1; ++ix)
                popup.Items[ix].Enabled = this.m_oRelay.HasProtectionCapability;

            int ixTransducerTestsMenu = CommonMenuElements.FindMenuItem(popup, F6SR.TransducerMenu_Transducer);
            popup.Items[ixTransducerTestsMenu].Enabled = this.m_oRelay.HasTransducerCapability;

            // The specialized group is optional. Inside it, the PMU parent item follows PMU
            // capability and every other child follows protection capability.
            int ixSpecializedTestsMenu = CommonMenuElements.FindMenuItem(popup, F6SR.AddTestMenu_SpecializedGroup);
            if (ixSpecializedTestsMenu >= 0)
            {
                foreach (BarItem child in (popup.Items[ixSpecializedTestsMenu] as ParentBarItem).Items)
                {
                    if (child.Text == F6SR.AddTestMenu_PmuParentItem)
                        child.Enabled = this.m_oRelay.HasPmuCapability;
                    else
                        child.Enabled = this.m_oRelay.HasProtectionCapability;
                }
            }

            int ixInstrumentTestsMenu = CommonMenuElements.FindMenuItem(popup, F6SR.AddTestMenu_InstrumentGroup);
            ParentBarItem instrumentParentMenu = (ParentBarItem)popup.Items[ixInstrumentTestsMenu];
            // The second control panel item is enabled only when the session's default control
            // panel test preference is not blank.
            int ixControlPanelMenu = CommonMenuElements.FindMenuItem(instrumentParentMenu, F6SR.EPSTestStepType_ControlPanel);
            ((ParentBarItem)instrumentParentMenu.Items[ixControlPanelMenu]).Items[1].Enabled = !String.IsNullOrWhiteSpace(TestPlanBase.SessionF6Preferences.DefaultCPTest);

            // this should always point to the clipboard items.
            int ixPasteClipboard = popup.Items.Count - 1;

            // The last four items are addressed from the end: insert copy, append copy, insert
            // clipboard and append clipboard. The copy pair needs at least one test and switches
            // to plural captions when more than one test is multi-selected. The clipboard pair
            // needs a test on the clipboard and turns plural when the clipboard holds several.
            popup.Items[ixPasteClipboard - 3].Enabled = popup.Items[ixPasteClipboard - 2].Enabled = (m_oTestPlan.Tests.Count > 0); 

            var bMultiple = PSDispatcher.MultiSelectTestsList.Count > 1;
            popup.Items[ixPasteClipboard - 3].Text = bMultiple ? F6SR.AddTestMenu_InsertCopy_pl : F6SR.AddTestMenu_InsertCopy;
            popup.Items[ixPasteClipboard - 2].Text = bMultiple ? F6SR.AddTestMenu_AppendCopy_pl : F6SR.AddTestMenu_AppendCopy;

            popup.Items[ixPasteClipboard - 1].Enabled = popup.Items[ixPasteClipboard].Enabled = ClipboardHelper.ClipboardContainsTest;
            bMultiple = ClipboardHelper.IsMultiple;
            popup.Items[ixPasteClipboard - 1].Text = bMultiple ? F6SR.AddTestMenu_InsertClipboard_pl : F6SR.AddTestMenu_InsertClipboard;
            popup.Items[ixPasteClipboard - 0].Text = bMultiple ? F6SR.AddTestMenu_AppendClipboard_pl : F6SR.AddTestMenu_AppendClipboard;
        }

        /// <summary/>
        /// <param name="oSender"/>
        /// <param name="e"/>
        /// 
        protected void menuAddTest_Click(object oSender, EventArgs e)
        {
            // Every path through this handler ends with a full-resync notification.
            const bool bRequiresFullResync = true;

            // The clicked item's Tag is an EItemMove, an EEditHint, a step type or null. The
            // insert position comes from the parent Tag that CellChanged wrote, read from the menu
            // chosen by the same condition CellChanged used.
            object oStepType = ((BarItem)oSender).Tag;
            PopupMenu oShownMenu = (this.m_oRelay.IsStationBattery || ProtSuite.IsInspectorProduct) ? this.m_oMenuBatteryAddTest : this.m_oMenuAddTest;
            int ixCurrentTest = (int)((BarItem)oShownMenu.ParentBarItem).Tag;

            if (oStepType is EItemMove)
            {
                // The tag holds the position after the test, so decrementing it gives the test's
                // own index. Up subtracts 1 and any other move adds 1, unless To opens a dialog
                // where a negative result means cancel. The move is applied to the plan directly.
                ixCurrentTest--;
                int ixDest = ixCurrentTest + ((EItemMove)oStepType == EItemMove.Up ? -1 : 1);

                if ((EItemMove)oStepType == EItemMove.To)
                {
                    Rectangle rc = gridSteps.RangeInfoToRectangle(GridRangeInfo.Cell(ixCurrentTest + TestStepsPanel.s_ixRow1stTest, ENB));
                    ixDest = MoveToPositionDialog.Show(Dispatcher.MainForm as IWin32Window, ixCurrentTest, m_oTestPlan.Tests.Count, gridSteps.PointToScreen(rc.Location));
                    if (ixDest < 0)
                        return;                 // cancelled
                }

                this.m_oTestPlan.MoveTestAtTo(ixCurrentTest, ixDest);
            }
            else
            {
                // A null tag changes nothing; only the navigator refresh and notification below
                // still run.
                if (oStepType != null)
                {
                    if (oStepType is EEditHint &&
                        ((EEditHint)oStepType == EEditHint.InsertTestAtEnd ||
                        (EEditHint)oStepType == EEditHint.PasteTestAtEnd))
                    {
                        // Append variants ignore the clicked row and insert at the end of the
                        // list.
                        ixCurrentTest = this.m_oTestPlan.Tests.Count;
                    }

                    // Save the currently selected test
                    int ixSelectedTest = this.m_oTestPlan.SelectedTestIndex;
                    // Saved before insertion. The count lets NewEntries work out how many tests
                    // arrived (5 before and 7 after means two holders starting at ixCurrentTest),
                    // and the selection is restored if shaped-response setup is cancelled.
                    int iTestCount = this.m_oTestPlan.Tests.Count;

                    // Insert the test and make it selected
                    PSDispatcher.InsertTests(oStepType, ixCurrentTest);
                    
                    // A new shaped response test is configured at once in a modal dialog, read
                    // from the index where it was just inserted.
                    if (oStepType is EPSTestStepType && ((EPSTestStepType)oStepType) == EPSTestStepType.ShapedResponseTest)
                    {
                        GenericResponseTest oNewTest = (GenericResponseTest)this.m_oTestPlan.Tests[ixCurrentTest];

                        // Do a once off, to set up the test for the first time
                        using (ResponseConfigDialog oDialog = new ResponseConfigDialog(oNewTest))
                        {
                            // Centred horizontally on this panel and placed 15 pixels below the
                            // header grid. For example, a 1260-pixel panel and a 600-pixel dialog
                            // give a left of 330, which is then converted to screen coordinates.
                            oDialog.Left = Math.Max(1, (this.Width - oDialog.Width) / 2);
                            oDialog.Top = this.gridHeader.Bottom + 15;
                            oDialog.Location = this.PointToScreen(oDialog.Location);

                            DialogResult keepNewTest = oDialog.ShowDialog(this);
                            if (keepNewTest == DialogResult.OK)
                            {
                                oDialog.ApplyToTest(oNewTest);
                            }
                            else
                            {
                                // Cancelling removes the new test, restores the earlier selection
                                // and returns before any undo action is recorded.
                                this.m_oTestPlan.RemoveTest(this.m_oTestPlan.Tests[ixCurrentTest]);
                                this.m_oTestPlan.SelectedTestIndex = ixSelectedTest;
                                PSDispatcher.UpdateTestNavigator();
                                return;
                            }
                        }
                    }

                    // Records the grid and row of the insert click, selects the row after it, and
                    // passes the position plus the pre-insert count; the holders are left null for
                    // NewEntry to build from the plan.
                    UndoRedoAction oDataChangeAction = new TestStepsInsertDeleteAction(this.m_oCurrentSrcGrid, this.m_ixCurrentRow, this.m_ixCurrentRow + 1, ixCurrentTest, iTestCount, null, this);
                    DoAction(oDataChangeAction);
                }
            }

            this.PSDispatcher.UpdateTestNavigator();
            this.NotifyModelChanged(bRequiresFullResync);
        }

        /// <summary>
        /// Manages the state of the commands in the tools menu when it is dropped.
        /// </summary>
        /// <param name="oSender"/>
        /// <param name="e"/>
        /// 
        private void moveItemMenu_BeforePopup(object oSender, System.ComponentModel.CancelEventArgs e)
        {
            // With fewer than two tests there is nothing to move, so the popup is cancelled.
            if (this.m_oTestPlan.Tests.Count < 2)
            {
                e.Cancel = true;
                return;
            }

            // The current cell's row gives the test index that moveItemMenu_Click reads back from
            // the parent Tag; row 6 stores 2.
            int ixRow = this.gridSteps.CurrentCell.RowIndex;
            ((BarItem)this.m_oMenuMoveItem.ParentBarItem).Tag = ixRow - s_ixRow1stTest;

            // Up is disabled on the first test row, and the To item needs more than two tests; the
            // row is then selected so the user can see which test will move.
            this.m_oMenuMoveItem.ParentBarItem.Items[0].Enabled = this.gridSteps.CurrentCell.RowIndex > s_ixRow1stTest;
            this.m_oMenuMoveItem.ParentBarItem.Items[1].Enabled = this.gridSteps.CurrentCell.RowIndex < gridSteps.RowCount;
            this.m_oMenuMoveItem.ParentBarItem.Items[2].Enabled = (this.m_oTestPlan.Tests.Count > 2);

            this.gridSteps.SelectRow(ixRow);
        }

        /// <summary/>
        /// <param name="oSender"/>
        /// <param name="e"/>
        /// 
        private void moveItemMenu_Click(object oSender, EventArgs e)
        {
            UndoRedoAction oDataChangeAction = null;

            // Here the Tag holds the test index itself, unlike the 1-based position used by the
            // add-test menu. Up subtracts 1 and any other choice adds 1, unless To asks for a
            // destination, where a negative result means cancel.
            EItemMove moveTestStep = (EItemMove)((BarItem)oSender).Tag;
            int ixPos = (int)((BarItem)m_oMenuMoveItem.ParentBarItem).Tag;
            int ixDest = ixPos + (moveTestStep == (EItemMove)EItemMove.Up ? -1 : 1);
            if (moveTestStep == EItemMove.To)
            {
                Rectangle rc = gridSteps.RangeInfoToRectangle(GridRangeInfo.Cell(ixPos + TestStepsPanel.s_ixRow1stTest, ENB));
                ixDest = MoveToPositionDialog.Show(Dispatcher.MainForm as IWin32Window, ixPos, m_oTestPlan.Tests.Count, gridSteps.PointToScreen(rc.Location));
                if (ixDest < 0)
                    return;                 // cancelled
            }

            // The move is applied through the action's MoveEntryAtTo, which also refreshes the
            // navigator and notifies a full model change.
            oDataChangeAction = new TestStepsMoveItemAtToAction(ixPos, ixDest, this);
            DoAction(oDataChangeAction);
        }

        /// <summary>
        /// Only sets NeedsResync, so the grids are rebuilt wherever that flag is read rather than
        /// inside this notification.
        /// </summary>
        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged(e);

            if (e.Hint == EPreferenceHint.ValueExtended)
            {
                // Reacts to extended F6 metadata or to the HideDisabledTests preference, both of
                // which change how rows and header cells are drawn.
                if (e.Value is F6Metadata || e.IsItemEqual((EPreferenceItemF6)EPreferenceItemF6.HideDisabledTests))
                {
                    this.NeedsResync = true;
                }
            }
        }
        #endregion

        #region Grid-related ResyncGridToModelBase overrides
        /// <summary/>
        /// 
        protected override void ResyncToModel()
        {
            // Do first time things
            if (this.m_oMenuMoveItem == null)
                this.BuildPopupMenuMoveItem();

            // If the relay is different, reset the history lists.
            if (this.m_oRelay != this.PSDispatcher.Relay)
                ResetActionStacks();

            // Prevent recursion
            if (this.m_bInResync)
                return;

            // The move menu and the relay check above run even when a resync is already in
            // progress; from here on, work is skipped on re-entry.
            if (m_cTagChoices.Count < 1)
            {
                foreach (string tag in PSLib.LocalizedStrings.SR.DEStep_Tags.Split(';'))
                {
                    m_cTagChoices.Add(tag);
                }
            }

            this.m_bInResync = true;

            // Remember the selected test to check for changes
            TestBase oTest = this.m_oTest;

            // Get the test plan
            this.m_oTestPlan = this.PSDispatcher.TestPlan;
            // The previously selected test was captured before this assignment so that a change
            // can be detected below. m_oRelay is updated only after the relay comparison above, so
            // that comparison saw the old relay.
            this.m_oTest = this.m_oTestPlan == null ? null : this.m_oTestPlan.Test;
            this.m_oRelay = this.PSDispatcher.Relay;

            // The header and steps grids keep their column widths; the overlay is rebuilt without
            // preserving them.
            ResyncSingleGridToModel(this.gridHeader, true);
            ResyncSingleGridToModel(this.gridSteps, true);
            ResyncSingleGridToModel(this.gridOverlay, false);           // no column widths for this one!

            // The error count is refreshed together with the grids, since test and plan formulas
            // may have changed with the model.
            UpdateFormulaErrorDisplay();

            // Notify the TestNavigator that the selected test changed.  This is done so we don't have an infinite loop
            // in the 'TestPlan_SelectedIndexChanged'
            if (oTest != this.m_oTest)
                PSDispatcher.AdjustTabDynamics();

            this.m_bInResync = false;

            // Tab enabling and layout run after the re-entrancy flag is cleared.
            this.PSDispatcher.PSMainForm.AdjustTabsEnabled();
            LayoutThisPanel();
        }

        /// <summary>
        /// Resyncs a particular grid.
        /// </summary>
        /// <param name="oGrid"/>
        /// <param name="bPreserveColumnWidths"/>
        /// 
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Routes by grid identity; any grid other than the header and overlay grids is treated
            // as the steps grid.
            if (oGrid == this.gridHeader)
            {
                ResyncHeadersGrid();
                return;
            }
            if (oGrid == this.gridOverlay)
            {
                ResyncOverlayGrid();
                return;
            }

            ResyncTestsGrid();
        }

        /// <summary>
        /// Resycns the top of the panel, the one with grid header data.
        /// </summary>
        /// 
        private void ResyncHeadersGrid()
        {
            SessionF6Preferences oPreferences = ProtSuite.SessionF6Preferences;
            bool bSuppressRetestDueInfo = oPreferences.SuppressTestDueInfo;
            // Rows 2 and 3 carry the retest information and are hidden when the preference
            // suppresses it; their bindings are then skipped below.
            this.gridHeader.HideRows[2] = this.gridHeader.HideRows[3] = bSuppressRetestDueInfo;

            if (this.m_oTestPlan != null)
            {
                // Binds the relay name from its nameplate, the plan label, and the default battery
                // voltage, which is validated to the range 0 to 300 V.
                this.gridHeader.SetTextBinding(1, 2, this, null, this.m_oRelay.OldNameplates.Relay, "Name");
                this.gridHeader.SetTextBinding(1, 4, this, null, this.m_oTestPlan, "Label");
                this.gridHeader.SetDecimalBinding(1, 6, this, null, this.m_oTestPlan, "DefaultBatteryVoltage", "0.0 \\V");               
                this.gridHeader.SetMinMaxValidation(1, 6, SR.TestLists_PlanBattery, "V", 0.0, 300.0);
                SetCreateInfoCell(this.gridHeader, 1, 7, this.m_oTestPlan.ChangeInfo.DateCreated_utc, this.m_oRelay.ChangeInfo.CreatedBy, true);

                if (!bSuppressRetestDueInfo)
                {
                    F6Metadata oF6Metadata = oPreferences.F6Metadata;

                    // Configure the retest categories
                    List<RetestIntervals> oIntervals;
                    oIntervals = oF6Metadata.GetRetestIntervalsList(false);

                    // The category drop-down lists retest interval entries, showing each Name and
                    // storing its RegulatoryCategoryCode into the plan.
                    this.gridHeader.SetChoiceDatasourceBinding(2, 4, this, null, this.m_oTestPlan, "RegulatoryCategoryCode", oIntervals, "Name", "RegulatoryCategoryCode", null);

                    // The effective category combines the relay's overall code with the plan's
                    // code, and the interval is derived from it and the user's value. A manual
                    // category gets an editable integer binding in months. Otherwise the cell is
                    // read-only and shows the computed value, for example 36 followed by the month
                    // abbreviation, or an asterisk when the value is 0.
                    string sRegulatoryCategoryCode = oF6Metadata.GetEffectiveRegulatoryCategoryCode(this.m_oRelay.OverallRegulatoryCategoryCode, this.m_oTestPlan.RegulatoryCategoryCode);
                    int ixUserTestInterval_mo = oF6Metadata.GetComplianceRetestInterval(sRegulatoryCategoryCode, this.m_oTestPlan.UserTestInterval_mo);
                    bool bIsManualRetestInterval = oF6Metadata.IsManualRetestInterval(sRegulatoryCategoryCode);

                    String sDisplayFormat = "#0 " + SR.TestLists_MonthAbbrev;

                    this.gridHeader.SetCellReadOnly(2, 6, !bIsManualRetestInterval);
                    if (bIsManualRetestInterval)
                    {
                        this.gridHeader.SetIntegerBinding(2, 6, this, null, this.m_oTestPlan, "UserTestInterval_mo", sDisplayFormat);
                    }
                    else
                    {
                        if (ixUserTestInterval_mo == 0)
                            this.gridHeader.SetCellValue(2, 6, "*");
                        else
                            this.gridHeader.SetCellValue(2, 6, ixUserTestInterval_mo, sDisplayFormat);
                    }

                    // The compliance and due dates are rewritten on every resync, since both
                    // depend on the category and interval set above.
                    this.gridHeader.SetCellTimestamp(3, 4, this.m_oTestPlan.ComplianceDate_utc, ETimestampFormat.Relay, true);
                    this.gridHeader.SetCellTimestamp(3, 6, this.m_oTestPlan.TestDue_utc, ETimestampFormat.Relay, true);
                }
            }

            // Cell 2,2 gets path-style ellipsis trimming, and its tooltip shows the package path.
            this.gridHeader.SetTextTrimming(System.Drawing.StringTrimming.EllipsisPath, false, GridRangeInfo.Cell(2, 2));
            this.gridHeader.SetCellTipText(2, 2, this.PSDispatcher.PackagePath);
        }

        /// <summary/>
        /// 
        private void ResyncTestsGrid()
        {
            // Clears the selection and cuts the grid back to its three header rows, removing every
            // test row before the rebuild.
            this.gridSteps.SelectRow(-1);

            this.gridSteps.RowCount = 3;

            // The insert column is hidden when the relay is a station battery and
            // ProtSuite.IsBELRAVELProduct is true.
            this.gridSteps.HideCols[INS] = this.PSDispatcher.Relay.IsStationBattery && ProtSuite.IsBELRAVELProduct;

            int cTests = (this.m_oTestPlan == null ? 0 : this.m_oTestPlan.Tests.Count);

            // An empty plan leaves only the header rows, with the header insert button still
            // available.
            if (cTests < 1)
                return;

            // ixLast is the last test row: 3 header rows plus 4 tests gives rows 4 to 7 and ixLast
            // 7.
            int ixLast = this.gridSteps.RowCount += cTests;

            this.gridSteps.SelectRow(-1);

            // Column-wide base styles and image cells are applied once to the whole block of test
            // rows rather than per row.
            this.gridSteps.SetBaseStyle(EGridBaseStyle.TextLeft, GridRangeInfo.Cells(TestStepsPanel.s_ixRow1stTest, NAM, ixLast, NAM));
            this.gridSteps.SetBaseStyle(EGridBaseStyle.RowHeaderLabel, GridRangeInfo.Cells(TestStepsPanel.s_ixRow1stTest, TYP, ixLast, TYP));
            this.gridSteps.SetBaseStyle(EGridBaseStyle.CenterInHorz, GridRangeInfo.Cells(TestStepsPanel.s_ixRow1stTest, AUT, ixLast, AUT));
            this.gridSteps.SetBaseStyle(EGridBaseStyle.TextLeft, GridRangeInfo.Cells(TestStepsPanel.s_ixRow1stTest, COM, ixLast, COM));
            this.gridSteps.SetBaseStyle(EGridBaseStyle.CenterInHorz, GridRangeInfo.Cells(TestStepsPanel.s_ixRow1stTest, REQ, ixLast, REQ));
            this.gridSteps.SetBaseStyle(EGridBaseStyle.RowHeaderLabel, GridRangeInfo.Cells(TestStepsPanel.s_ixRow1stTest, RUN, ixLast, ERR));

            this.gridSteps.MakeImageCells(GridRangeInfo.Cells(TestStepsPanel.s_ixRow1stTest, P_F, ixLast, P_F), Obsaro.Util.GeneralImagesHelper.PassFailImageList, -1);

            this.gridSteps.SetTextTrimming(System.Drawing.StringTrimming.EllipsisCharacter,
                false,
                GridRangeInfo.Cells(TestStepsPanel.s_ixRow1stTest, NAM, ixLast, CRE));

            for (int i = 0; i < cTests; i++)
            {
                int ixRow = TestStepsPanel.s_ixRow1stTest + i;
                TestBase oTest = this.m_oTestPlan.Tests[i];

                // In each row, CRE is merged with column 14, matching the merged heading above.
                this.gridSteps.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, CRE, ixRow, 14));
                // Create Test Steps Grid
                this.gridSteps[ixRow, 0].Tag = oTest;

                // The insert button tag is i + 1, inserting after this test; the number popup and
                // the delete button carry i itself.
                this.gridSteps.SetButtonBinding(ixRow, INS, this, i + 1, ECustomCellModel.BreakOutMenu, new string[] { INSERT_TEST });
                this.gridSteps.SetItemNumberBtnPopup(ixRow, NUM, this, i, this.m_oMenuMoveItem, i);
                this.gridSteps.SetTextBinding(ixRow, NAM, this, null, oTest, "Label");
                this.gridSteps.SetCheckBoxBinding(ixRow, ENB, this, oTest, oTest, "Enabled");
                this.gridSteps.SetCellValue(ixRow, TYP, ProtectionSuiteTestPlan.GetLocalizedTestType(oTest));
                this.gridSteps.SetCheckBoxBinding(ixRow, AUT, this, null, oTest, "IncludeInAutorun");
                this.gridSteps.SetTextBinding(ixRow, COM, this, null, oTest, "Comments");
                // Tests not relevant to compliance get a blank, tri-state, read-only REQ cell
                // instead of a binding.
                bool bNotUsed = !oTest.IsRelevantToCompliance;
                this.gridSteps[ixRow, REQ].TriState = bNotUsed;
                if (bNotUsed)
                    this.gridSteps.SetCellValue(ixRow, REQ, "");
                else
                    this.gridSteps.SetCheckBoxBinding(ixRow, REQ, this, null, oTest, "RegulatoryRequired");
                this.gridSteps.SetCellReadOnly(ixRow, REQ, bNotUsed);

                gridSteps.SetCellTimestamp(ixRow, RUN, oTest.TimestampLastRun_utc, ETimestampFormat.Relay, true);

                SetModInfoCell(this.gridSteps, ixRow, MOD, oTest.ChangeInfo.DateModified_utc, oTest.ChangeInfo.ModifiedBy, false);
                SetCreateInfoCell(this.gridSteps, ixRow, CRE, oTest.ChangeInfo.DateCreated_utc, oTest.ChangeInfo.CreatedBy, false);

                // The test status enum value is used directly as an index into the pass/fail image
                // list.
                this.gridSteps.SetImageIndex(ixRow, P_F, (int)oTest.TestStatus);
                this.gridSteps.SetCellValue(ixRow, ERR, oTest.FormulaErrorCount);

                this.gridSteps.SetButtonBinding(ixRow, DEL, this, i, ECustomCellModel.CrossThruButton, new string[] { DROP_TEST });

                // Disabled tests are greyed and, if the preference is set, hidden.
                if (!oTest.Enabled.CurrentValue)
                    SetRowDisabled(ixRow, true);
            }

            // Restores the plan's selected test, or the first test when none is selected: a
            // selected index of 2 selects row 6.
            int ixSelect = this.m_oTestPlan.SelectedTestIndex;
            if (ixSelect < 0 && this.m_oTestPlan.Tests.Count > 0)
                ixSelect = 0;

            this.gridSteps.SelectRow(ixSelect + TestStepsPanel.s_ixRow1stTest);
        }

        /// <summary/>
        /// 
        private void ResyncOverlayGrid()
        {
            // Without a plan, the overlay keeps whatever it last showed.
            if (this.m_oTestPlan == null)
                return;

            // A spin cell from 1 to 999 starting at the current group number; the binding and
            // validation use the same range.
            this.gridOverlay.MakeSpinCell(1, 2, 1, 999, this.m_oTestPlan.SettingsGroupNumber, 1, true);

            this.gridOverlay.SetIntegerBinding(1, 2, this, null, this.m_oTestPlan, "SettingsGroupNumber", "#");
            this.gridOverlay.SetMinMaxValidation(1, 2, SR.DeviceParmPnl_ActiveGroup, string.Empty, 1, 999);

            this.gridOverlay.SetCellReadOnly(1, CHK, false);
            this.gridOverlay.SetCellDisabled(1, CHK, false);

            this.gridOverlay.SetCellInterior(1, 2, new BrushInfo(Color.White));
            // The checkbox copies its label cell's interior, so the pair reads as one control.
            this.gridOverlay[1, CHK].Interior = this.gridOverlay[1, HID].Interior;
        }
        #endregion

        #region Grid interaction
        /// <summary>
        /// Whether this panel supports undo and redo.  It does.
        /// </summary>
        /// 
        protected override bool SupportsUndoRedo
        {
            get { return true; }
        }

        /// <summary>
        /// Inserts tests (and associated data) into the list at the positions held, then refreshes the grid.
        /// </summary>
        /// <param name="cHolders"/>
        /// <param name="ixSelectedRow"/>
        /// <param name="ixRow"/>
        /// <param name="eAction"/>
        /// 
        private void AddTest(List<TestStepsActionHolder> cHolders, int ixSelectedRow, int ixRow, UndoRedoAction.EUndoRedoAction eAction)
        {
            // Holders are inserted in list order. NewEntries produces ascending positions, so each
            // test lands at its recorded index: holders at 2 and 3 insert at 2 and then at 3. When
            // eAction is None, the model is left untouched and only the grid is refreshed.
            foreach (TestStepsActionHolder holder in cHolders)
            {
                if (eAction != UndoRedoAction.EUndoRedoAction.None)
                {
                    // Reattaches the parent formula context captured at delete time if the test
                    // has lost it, then puts back the saved test-condition records.
                    if (holder.Test.FormulaContext.Parent == null && holder.ParentContext != null)
                        holder.Test.FormulaContext.SetParentContext(holder.ParentContext);

                    if (holder.TestResults != null)
                        holder.TestResults.Restore(holder.Test);

                    // Tests and proxies are inserted at the same position, so the plan's proxy
                    // list stays aligned with its test list.
                    m_oTestPlan.Tests.Insert(holder.Position, holder.Test);
                    m_oTestPlan.GetProxy().TestProxies.Insert(holder.Position, holder.Proxy);
                }
            }

            // A full-resync notification is followed by a rebuild of the steps grid so that the
            // new row count shows.
            this.NotifyModelChanged(true);

            // now reflect the effect of this increased item count against the UI
            ResyncSingleGridToModel(this.gridSteps, true);

            // reset the selection in the grid
            this.gridSteps.SelectRow(ixSelectedRow);

            if (ixRow == 0)
                this.PSDispatcher.PSMainForm.AdjustTabsEnabled();
        }

        /// <summary>
        /// Deletes tests from the TestPlan.
        /// </summary>
        /// <param name="cHolders"/>
        /// <param name="ixSelectedRow"/>
        /// 
        private void DeleteTest(List<TestStepsActionHolder> cHolders, int ixSelectedRow)
        {
            // Removes each holder's test and selects the position of the last holder, clamped to
            // the remaining count. With 3 tests left after removing position 3, min(3, 2) gives 2;
            // with none left, -1 clears the selection.
            int ixPositionToSelect = -1;
            foreach (TestStepsActionHolder holder in cHolders)
            {
                this.m_oTestPlan.RemoveTest(holder.Test);
                ixPositionToSelect = holder.Position;
            }
            this.PSDispatcher.SelectTestAt(Math.Min(ixPositionToSelect, Math.Max(-1, this.m_oTestPlan.Tests.Count - 1)), true);
            this.PSDispatcher.UpdateTestNavigator();
            this.gridSteps.SelectRow(ixSelectedRow);
            // Rebuilds the steps grid last; the rebuild ends by selecting the row of the plan's
            // selected test.
            ResyncSingleGridToModel(this.gridSteps, false);
        }

        /// <summary>
        /// Creates the full set of objects for creation of an entry on the cutom GridRowInsertDeleteAction.
        /// </summary>
        /// <returns/>
        /// 
        private List<TestStepsActionHolder> NewEntries(int ixPosition, int iStartCount)
        {
            List<TestStepsActionHolder> oEntry = new List<TestStepsActionHolder>();
            
            // The growth in test count gives the number of tests inserted as one block from
            // ixPosition. Starting with 5 tests and now having 7 at position 2 yields holders for
            // indexes 2 and 3; if the count did not grow, the list is empty.
            int cNewTests = this.m_oTestPlan.Tests.Count - iStartCount;
            int ixLast = ixPosition + (cNewTests - 1);
            
            for (int ixTest = ixPosition; ixTest <= ixLast; ixTest++)
            {
                TestBase oTest = this.m_oTestPlan.Tests[ixTest];
                TestProxy testProxy = ((ProtectionSuiteTestBase)oTest).GetProxy();
                FormulaContext parentContext = oTest.FormulaContext.Parent;
                // New tests have no saved test conditions, so no ClearedTestResults is attached.
                oEntry.Add(new TestStepsActionHolder(oTest, ixTest, parentContext, testProxy, null));
            }

            return oEntry;
        }

        private void GroupSettingSwap(int ixValue, BoundGrid oGrid, int ixRow, int ixCol, bool bRefresh)
        {
            // Sets the relay's active group and the descriptor's index together, so they cannot
            // disagree. The grid cell is rewritten, as the 1-based number, only when bRefresh is
            // set: during a user edit the cell already shows the value.
            m_oRelay.SetActiveSettingsGroup(ixValue);

            this.PSDispatcher.TestPlanDescriptor.SettingsGroupIndex = ixValue;

            if (bRefresh)
                oGrid.RefreshBinding(ixRow, ixCol, ixValue + 1);
        }

        /// <summary>
        /// Deals with special case of re-disabling a test, contextually
        /// </summary>
        /// <param name="bEnabled"/>
        /// <param name="ixRow"/>
        /// 
        private void EnabledCleanup(bool bEnabled, int ixRow)
        {
            // bEnabled is passed as the row's disabled state. True greys the row and moves the
            // selection to the next enabled test starting at this index, wrapping if needed; false
            // selects this test.
            SetRowDisabled(ixRow, bEnabled);

            if (bEnabled == true)
            {
                SelectNextEnabledTest(ixRow - s_ixRow1stTest, true);
            }
            else
            {
                this.PSDispatcher.SelectTestAt(ixRow - s_ixRow1stTest, true);
            }

            ((PSMainForm)this.Dispatcher.MainForm).UpdateTestNavigator(this.PSDispatcher.TestPlan);    // To refresh shown display
        }

        /// <summary>
        /// Creates a dictionary of auto-run selections against the current state of 
        /// the autorun checkbox on each test in the list.
        /// </summary>
        /// <returns/>
        /// 
        private Dictionary<int, bool> GetAutoRunSelections()
        {
            // Keyed by test index, covering only tests whose autorun cell has a checkbox binding
            // without a formula.
            int cTests = this.m_oTestPlan.Tests.Count;
            Dictionary<int, bool> list = new Dictionary<int, bool>();

            for (int i = 0; i < cTests; i++)
            {
                int ixRow = i + s_ixRow1stTest;
                CheckBoxCellBinding oBinding = this.gridSteps[ixRow, AUT].Tag as CheckBoxCellBinding;

                if (oBinding != null && !oBinding.HasFormula)
                    list.Add(i, this.m_oTestPlan.Tests[i].IncludeInAutorun.CurrentValue);
            }

            return list;
        }

        /// <summary>
        /// Performs the auto-run swap for undo and redo operation
        /// </summary>
        /// <param name="cAutoRunSettings"/>
        /// 
        private void AutoRunAction(Dictionary<int, bool> cAutoRunSettings)
        {
            // Writes each saved value to both the model and the cell, so undo and redo leave them
            // in step.
            foreach (KeyValuePair<int, bool> item in cAutoRunSettings)
            {
                this.m_oTestPlan.Tests[item.Key].IncludeInAutorun.CurrentValue = item.Value;
                this.gridSteps.SetCellValue(s_ixRow1stTest + item.Key, AUT, item.Value);
            }
        }

        /// <summary>
        /// Determines whether there's any change between the lists
        /// </summary>
        /// <param name="cBeforeSettings"/>
        /// <param name="cAfterSettings"/>
        /// <returns/>
        /// 
        private bool HasChanges(Dictionary<int, bool> cBeforeSettings, Dictionary<int, bool> cAfterSettings)
        {
            // Differing counts, a missing key or a differing value all count as a change. For
            // example, {0: true, 1: false} against {0: true, 1: true} returns true.
            if (cBeforeSettings.Count != cAfterSettings.Count)
                return true;

            foreach (KeyValuePair<int, bool> item in cBeforeSettings)
            {
                if (!cAfterSettings.ContainsKey(item.Key))
                    return true;

                if (cAfterSettings[item.Key] != item.Value)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the test-condition records of a deleted test so that undo can put them back into
        /// the plan's cache descriptor. For a historized test, each run, plus the interim run if
        /// present, is sorted by its conditions ID.
        /// </summary>
        protected class ClearedTestResults
        {
            private readonly TestStepsPanel m_oPanel;
            private readonly Dictionary<Guid, TestConditions> m_cNewTestConditions = new Dictionary<Guid, TestConditions>();
            private readonly List<Guid> PossiblyDeletedTests = new List<Guid>();

            public ClearedTestResults(TestBase oTest, TestStepsPanel oPanel)
            {
                this.m_oPanel = oPanel;

                HistorizedTestBase historizedTestBase = oTest as HistorizedTestBase;
                if (historizedTestBase != null)
                {
                    foreach (TestRun item in historizedTestBase.TestRuns)
                    {
                        SaveTestConditions(historizedTestBase, item);
                    }

                    if (historizedTestBase.HasInterimTestRun)
                        SaveTestConditions(historizedTestBase, historizedTestBase.InterimTestRun);
                }
            }

            private void SaveTestConditions(HistorizedTestBase oTest, TestRun oRun)
            {
                Guid oID = oRun.TestConditionsID;

                // Runs without a conditions ID have nothing to save.
                if (oID == Guid.Empty)
                    return;

                // IDs listed as new in the descriptor are kept along with their objects. Every
                // other ID, including those found when no descriptor exists, is noted as possibly
                // deleted.
                Obsaro.F6.IO.TestPlanCacheInfo oDescriptor = this.m_oPanel.m_oRelay.IOHelper.FindTestPlanDescriptor(oTest.ParentPSPlan);

                if (oDescriptor != null && oDescriptor.NewTestConditions.ContainsKey(oID))
                {
                    this.m_cNewTestConditions.Add(oID, oRun.TestConditions);
                }
                else
                {
                    this.PossiblyDeletedTests.Add(oID);
                }
            }

            public void Restore(TestBase oTest)
            {
                RestoreTestConditions(oTest);
            }

            /// <summary>
            /// Re-adds the saved new conditions to the descriptor and takes the noted IDs out of
            /// its deleted set; tests that are not historized are left alone.
            /// </summary>
            private void RestoreTestConditions(TestBase oTest)
            {
                HistorizedTestBase oLogTest = oTest as HistorizedTestBase;
                if (oLogTest == null)
                    return;
                Obsaro.F6.IO.TestPlanCacheInfo oDescriptor = this.m_oPanel.m_oRelay.IOHelper.FindTestPlanDescriptor(oLogTest.ParentPSPlan);

                foreach (KeyValuePair<Guid, TestConditions> pair in this.m_cNewTestConditions)
                {
                    oDescriptor.NewTestConditions.Add(pair.Key, pair.Value);
                }

                foreach (Guid oID in this.PossiblyDeletedTests)
                {
                    if (oDescriptor.DeletedTestConditions.Contains(oID))
                        oDescriptor.DeletedTestConditions.Remove(oID);
                }
            }
        }
        #endregion

        #region Internal Classes
        /// <summary>
        /// Everything needed to put one test back: its list position, parent formula context, proxy
        /// and test, plus the formula collections and recording model read from the test when the
        /// holder is built.
        /// </summary>
        protected class TestStepsActionHolder
        {
            public int Position { get; set; }
            public FormulaContext ParentContext { get; set; }
            public TestProxy Proxy { get; set; }
            public TestBase Test { get; set; }

            public FormulaOwnerCollection<WiredInput> WiredInputs { get; set; }
            public FormulaOwnerCollection<Source> Sources { get; set; }
            public FormulaOwnerCollection<TimerBase> Timers { get; set; }
            public RecordingModel RecordingModel { get; set; }

            public ClearedTestResults TestResults { get; set; }

            internal TestStepsActionHolder(TestBase oTest, int ixPosition, FormulaContext oParent, TestProxy oProxy, ClearedTestResults oResults)
            {
                this.Position = ixPosition;
                this.ParentContext = oParent;
                this.Test = oTest;
                this.Proxy = oProxy;
                if (oResults != null)
                    this.TestResults = oResults;
                if (this.Test != null)
                {
                    this.WiredInputs = this.Test.WiredInputs;
                    this.Sources = this.Test.Sources;
                    this.Timers = this.Test.Timers;
                    this.RecordingModel = this.Test.RecordingModel;
                }
            }
        }

        /// <summary>
        /// Allows collaboration between TestStepsPanel and the common action for Copy and Paste operations
        /// </summary>
        /// 
        protected class TestStepsInsertDeleteAction : GridRowInsertDeleteAction<List<TestStepsActionHolder>>
        {
            private readonly TestStepsPanel m_oPanel;

            private int m_ixSelectedRow;
            private int m_ixPosition;
            /// <summary>
            /// Count of tests before an insertion, or -1 for a delete, where the holders are
            /// supplied and NewEntries is not consulted.
            /// </summary>
            private int m_iTestCount;

            public override bool SuppressNotify { get { return true; } }

            /// <summary>Intent is that this be constructed without a list unless it's available from a clone</summary>
            /// <param name="oGrid">Grid against which this action was performed</param>
            /// <param name="ixRow">Row in which work is being done</param>
            /// <param name="ixSelectedRow">Row to select afterwards</param>
            /// <param name="ixPosition">Position of the first test involved</param>
            /// <param name="iTestCount">Number of tests before the insertion</param>
            /// <param name="cHolders">Holders of the tests involved</param>
            /// <param name="oPanel">TestStepsPanel (required for callbacks)</param>
            internal TestStepsInsertDeleteAction(BoundGrid oGrid, int ixRow, int ixSelectedRow, int ixPosition, int iTestCount, List<TestStepsActionHolder> cHolders, TestStepsPanel oPanel)
                : base(oGrid, ixRow, 0, cHolders) // set w/o items, but specialties must be handled later
            {
                this.m_oPanel = oPanel;
                m_ixSelectedRow = ixSelectedRow;
                this.m_ixPosition = ixPosition;
                this.m_iTestCount = iTestCount;
            }

            protected override void InsertEntry(int ixPosition, List<TestStepsActionHolder> oEntry, UndoRedoAction.EUndoRedoAction eAction)
            {
                // Passes the action's stored holder list, selection row and original row to
                // AddTest, rather than the arguments given here.
                this.m_oPanel.AddTest(this.m_oEntry, this.m_ixSelectedRow, this.m_ixRow, eAction);
            }

            protected override void DeleteEntry(List<TestStepsActionHolder> oEntry, UndoRedoAction.EUndoRedoAction eAction)
            {
                this.m_oPanel.DeleteTest(oEntry, this.m_ixSelectedRow);
            }

            /// <summary>
            /// Builds the holders for an insertion from the stored position and the pre-insert
            /// count.
            /// </summary>
            protected override List<TestStepsActionHolder> NewEntry()
            {
                return m_oPanel.NewEntries(this.m_ixPosition, this.m_iTestCount);
            }
        }
        /// <summary>
        /// Provides collaboration between TestStepsPanel and the undo/redo mechanics
        /// </summary>
        /// 
        protected class TestStepsMoveItemAtToAction : GridMoveItemAtToAction
        {
            private readonly TestStepsPanel m_oPanel;

            public override bool SuppressNotify { get { return true; } }

            internal TestStepsMoveItemAtToAction(int ixPos, int ixDest, TestStepsPanel oPanel)
                : base(ixPos, ixDest)
            {
                this.m_oPanel = oPanel;
            }

            /// <summary>
            /// On undo, source and destination are swapped so that the move reverses: a move from 1
            /// to 4 is undone as a move from 4 to 1.
            /// </summary>
            protected override void MoveEntryAtTo(int ixPos, int ixDest, Obsaro.Util.UndoRedoAction.EUndoRedoAction eAction)
            {
                // Need to flip the src and dest if an undo is taking place
                int ixSource = ixPos;
                int ixDestination = ixDest;

                if (eAction == Obsaro.Util.UndoRedoAction.EUndoRedoAction.Undo)
                {
                    ixSource = ixDest;
                    ixDestination = ixPos;
                }
                this.m_oPanel.m_oTestPlan.MoveTestAtTo(ixSource, ixDestination);
                
                // The navigator is refreshed and a full-resync notification follows every move,
                // done or undone.
                this.m_oPanel.PSDispatcher.UpdateTestNavigator();
                this.m_oPanel.NotifyModelChanged(true);
            }
        }

        /// <summary>
        /// Action for swapping the active settings group of the test plan
        /// </summary>
        /// 
        private class GroupSettingSwapAction : ValueAction<int, int>
        {
            /// <summary>
            /// Created with the previous 0-based group index as its saved value.
            /// </summary>
            public override bool SuppressNotify { get { return true; } }

            private readonly TestStepsPanel m_oPanel;
            private BoundGrid m_oGrid;
            private int m_ixRow;
            private int m_ixCol;

            #region Constructors
            /// <summary/>
            /// <param name="ixValue"/>
            /// <param name="oGrid"/>
            /// <param name="ixRow"/>
            /// <param name="ixCol"/>
            /// 
            internal GroupSettingSwapAction(int ixValue, BoundGrid oGrid, int ixRow, int ixCol, TestStepsPanel oPanel)
                : base(ixValue, -1)
            {
                this.m_oGrid = oGrid;
                this.m_ixRow = ixRow;
                this.m_ixCol = ixCol;
                this.m_oPanel = oPanel;
            }
            #endregion

            #region Properties
            /// <summary/>
            /// 
            public override string Description
            {
                get { return "$" + "Group setting change"; }
            }
            #endregion

            #region Protected methods
            /// <summary/>
            /// <param name="ixNew"/>
            /// 
            protected override int SwapValue(int ixNew, int ixSavedValue)
            {
                // Reads the index currently in force, applies the saved one with a grid refresh,
                // and returns the replaced index, so alternating calls toggle between the old and
                // new groups. From 0 to 2, one call applies 0 and returns 2; the next applies 2.
                int ixValue = this.m_oPanel.PSDispatcher.TestPlanDescriptor.SettingsGroupIndex;
                
                this.m_oPanel.GroupSettingSwap(ixSavedValue, this.m_oGrid, this.m_ixRow, this.m_ixCol, true);
                
                return ixValue;
            }
            #endregion

            #region Public methods
            /// <summary/>
            /// 
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);
                // Notifies without a full resync, since only the relay's active group and one cell
                // changed.
                this.m_oPanel.NotifyModelChanged(false);
            }
            #endregion
        }

        /// <summary/>
        /// 
        private class RetestDateSwapAction : ValueAction<int, int>
        {
            private readonly TestStepsPanel m_oPanel;

            #region Constructors
            /// <summary/>
            /// <param name="iValue"/>
            /// <param name="iProperty"/>
            /// 
            internal RetestDateSwapAction(int iValue, int iProperty, TestStepsPanel oPanel) : base(iValue, iProperty)
            {
                this.m_oPanel = oPanel;
            }
            #endregion

            #region Properties
            /// <summary/>
            ///
            public override string Description
            {
                get { return "$" + "Retest date change"; }
            }
            #endregion

            #region Protected methods
            /// <summary/>
            /// <param name="iProperty"/>
            /// <param name="iValue"/>
            /// 
            protected override int SwapValue(int iProperty, int iValue)
            {
                // Same swap pattern for the plan's retest interval: the given value is applied and
                // the replaced one is returned.
                int iSaveValue = this.m_oPanel.m_oTestPlan.UserTestInterval_mo;
                this.m_oPanel.m_oTestPlan.UserTestInterval_mo = iValue;
                return iSaveValue;
            }
            #endregion

            #region Public methods
            /// <summary/>
            /// 
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);
                // The due date depends on the interval, so its header cell is rewritten after each
                // swap.
                this.m_oPanel.gridHeader.SetCellTimestamp(3, 6, this.m_oPanel.m_oTestPlan.TestDue_utc, ETimestampFormat.Relay, true);
            }
            #endregion
        }

        /// <summary/>
        /// 
        private class EnableCellChangeAction : GridCellChangeAction
        {
            private readonly TestStepsPanel m_oPanel;
            /// <summary>
            /// Enabling or disabling a test can hide rows and move the selection, so a full resync
            /// is requested.
            /// </summary>
            public override bool RequiresFullResync { get { return true; } }

            /// <summary/>
            /// <param name="eAction"/>
            /// 
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);
                // Runs after the base class has applied the value, handing the stored old value to
                // EnabledCleanup.
                this.m_oPanel.EnabledCleanup((bool)this.m_oOldValue, this.m_ixRow);
            }

            public EnableCellChangeAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, TestStepsPanel oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
            }
        }

        /// <summary>
        /// Provides collaboration to undo/redo for the AutoRun changes 
        /// </summary>
        /// 
        private class SelectAutoRunSwapAction : Obsaro.Util.UndoRedoAction
        {
            private readonly TestStepsPanel m_oPanel;
            private Dictionary<int, bool> m_cBeforeSetting;
            private Dictionary<int, bool> m_cAfterSetting;

            internal SelectAutoRunSwapAction(Dictionary<int, bool> cBeforeSetting, Dictionary<int, bool> cAfterSetting, TestStepsPanel oPanel)
            {
                this.m_oPanel = oPanel;
                this.m_cBeforeSetting = cBeforeSetting;
                this.m_cAfterSetting = cAfterSetting;
            }

            public override string Description
            {
                get { return "Autorun selection change"; }
            }

            /// <summary>
            /// Acts only on Undo and Redo. The change was already applied in lnkSelectXX_Click
            /// before this action was created, so any other action value does nothing.
            /// </summary>
            public override void Act(EUndoRedoAction eAction)
            {
                if (eAction == EUndoRedoAction.Undo)
                {
                    this.m_oPanel.AutoRunAction(this.m_cBeforeSetting);
                }

                if (eAction == EUndoRedoAction.Redo)
                {
                    // Redo reapplies the after-snapshot taken once the links had changed the
                    // settings.
                    this.m_oPanel.AutoRunAction(this.m_cAfterSetting);
                }
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle9 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle10 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle11 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle12 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle13 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle14 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle15 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle16 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle17 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle18 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle19 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle20 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle21 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle22 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle23 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle24 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle25 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle26 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle27 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle28 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle29 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle30 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle31 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle32 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle33 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle34 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle35 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle36 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle37 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle38 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle39 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle40 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle41 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle42 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle43 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle44 = new GridRangeStyle();
            this.pnlAutorun = new System.Windows.Forms.Panel();
            this.lblAutorun = new System.Windows.Forms.Label();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lnkSelectNone = new System.Windows.Forms.LinkLabel();
            this.pnlErrors = new System.Windows.Forms.Panel();
            this.lblErrors = new System.Windows.Forms.Label();
            this.lnkShowErrors = new System.Windows.Forms.LinkLabel();
            this.flowLayoutErrors = new FlowLayout(this.components);
            this.borderLayout1 = new BorderLayout(this.components);
            this.pnlNorth = new System.Windows.Forms.Panel();
            this.gridHeader = new BoundGrid();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.gridOverlay = new BoundGrid();
            this.gridSteps = new BoundGrid();
            this.pnlSouth = new System.Windows.Forms.Panel();
            this.flowLayoutAutorun = new FlowLayout(this.components);
            this.pnlAutorun.SuspendLayout();
            this.pnlErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.pnlNorth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHeader)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOverlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSteps)).BeginInit();
            this.pnlSouth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutAutorun)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAutorun
            // 
            this.pnlAutorun.Controls.Add(this.lblAutorun);
            this.pnlAutorun.Controls.Add(this.lnkSelectAll);
            this.pnlAutorun.Controls.Add(this.lnkSelectNone);
            this.pnlAutorun.Location = new System.Drawing.Point(0, 0);
            this.pnlAutorun.Name = "pnlAutorun";
            this.pnlAutorun.Size = new System.Drawing.Size(523, 32);
            this.pnlAutorun.TabIndex = 7;
            // 
            // lblAutorun
            // 
            this.lblAutorun.AutoSize = true;
            this.lblAutorun.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAutorun.ForeColor = System.Drawing.Color.Blue;
            this.lblAutorun.Location = new System.Drawing.Point(10, 5);
            this.lblAutorun.Name = "lblAutorun";
            this.lblAutorun.Size = new System.Drawing.Size(62, 16);
            this.lblAutorun.TabIndex = 0;
            this.lblAutorun.Text = "Autorun: ";
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkSelectAll.AutoSize = true;
            this.lnkSelectAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkSelectAll.Location = new System.Drawing.Point(77, 5);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(68, 16);
            this.lnkSelectAll.TabIndex = 7;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "$Select All";
            // 
            // lnkSelectNone
            // 
            this.lnkSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkSelectNone.AutoSize = true;
            this.lnkSelectNone.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkSelectNone.Location = new System.Drawing.Point(150, 5);
            this.lnkSelectNone.Name = "lnkSelectNone";
            this.lnkSelectNone.Size = new System.Drawing.Size(83, 16);
            this.lnkSelectNone.TabIndex = 8;
            this.lnkSelectNone.TabStop = true;
            this.lnkSelectNone.Text = "$Select None";
            // 
            // pnlErrors
            // 
            this.pnlErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlErrors.Controls.Add(this.lblErrors);
            this.pnlErrors.Controls.Add(this.lnkShowErrors);
            this.pnlErrors.Location = new System.Drawing.Point(803, 0);
            this.pnlErrors.Name = "pnlErrors";
            this.pnlErrors.Size = new System.Drawing.Size(454, 32);
            this.pnlErrors.TabIndex = 10;
            // 
            // lblErrors
            // 
            this.lblErrors.AutoSize = true;
            this.lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrors.ForeColor = System.Drawing.Color.Blue;
            this.lblErrors.Location = new System.Drawing.Point(259, 5);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(143, 16);
            this.lblErrors.TabIndex = 1;
            this.lblErrors.Text = "$ <xx> Formula errors ";
            // 
            // lnkShowErrors
            // 
            this.lnkShowErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkShowErrors.AutoSize = true;
            this.lnkShowErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkShowErrors.Location = new System.Drawing.Point(407, 5);
            this.lnkShowErrors.Name = "lnkShowErrors";
            this.lnkShowErrors.Size = new System.Drawing.Size(47, 16);
            this.lnkShowErrors.TabIndex = 8;
            this.lnkShowErrors.TabStop = true;
            this.lnkShowErrors.Text = "$Show";
            // 
            // flowLayoutErrors
            // 
            this.flowLayoutErrors.Alignment = FlowAlignment.Far;
            this.flowLayoutErrors.ContainerControl = this.pnlErrors;
            this.flowLayoutErrors.HorzNearMargin = 10;
            this.flowLayoutErrors.TopMargin = 5;
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // pnlNorth
            // 
            this.pnlNorth.Controls.Add(this.gridHeader);
            this.pnlNorth.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlNorth, new System.Drawing.Size(1260, 110));
            this.pnlNorth.Name = "pnlNorth";
            this.borderLayout1.SetPosition(this.pnlNorth, BorderPosition.North);
            this.borderLayout1.SetPreferredSize(this.pnlNorth, new System.Drawing.Size(301, 115));
            this.pnlNorth.Size = new System.Drawing.Size(1260, 115);
            this.pnlNorth.TabIndex = 8;
            // 
            // gridHeader
            // 
            this.gridHeader.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
            this.gridHeader.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMovement;
            this.gridHeader.ColCount = 7;
            this.gridHeader.ColWidthEntries.AddRange(new GridColWidth[] {
            new GridColWidth(0, 35),
            new GridColWidth(1, 80),
            new GridColWidth(2, 150),
            new GridColWidth(3, 110),
            new GridColWidth(4, 200),
            new GridColWidth(5, 146),
            new GridColWidth(6, 120),
            new GridColWidth(7, 210)});
            this.gridHeader.CoveredRanges.AddRange(new GridRangeInfo[] {
            GridRangeInfo.Cells(2, 2, 2, 3),
            GridRangeInfo.Cells(3, 2, 3, 3)});
            this.gridHeader.DefaultColWidth = 100;
            this.gridHeader.DefaultRowHeight = 20;
            this.gridHeader.ForceGridToExactSize = false;
            this.gridHeader.ForceVerticalFitToParent = false;
            this.gridHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridHeader.HighlightFrozenLine = false;
            this.gridHeader.HMargin = 10;
            this.gridHeader.HorizontalThumbTrack = true;
            this.gridHeader.HScrollBehavior = GridScrollbarMode.Disabled;
            this.gridHeader.HScrollPixel = true;
            this.gridHeader.Location = new System.Drawing.Point(93, 10);
            this.gridHeader.MaxRows = -1;
            this.gridHeader.Name = "gridHeader";
            gridRangeStyle1.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle1.StyleInfo.Text = "$Relay Name";
            gridRangeStyle2.Range = GridRangeInfo.Cell(1, 3);
            gridRangeStyle2.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle2.StyleInfo.Text = "$Test Plan Name";
            gridRangeStyle3.Range = GridRangeInfo.Cell(1, 5);
            gridRangeStyle3.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle3.StyleInfo.Text = "$Default Battery Setting";
            gridRangeStyle4.Range = GridRangeInfo.Cells(2, 1, 3, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.StyleInfo.Text = "";
            gridRangeStyle5.Range = GridRangeInfo.Cell(2, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle5.StyleInfo.Text = "$Compliance/Retest Category";
            gridRangeStyle6.Range = GridRangeInfo.Cell(2, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle6.StyleInfo.Text = "$Interval";
            gridRangeStyle7.Range = GridRangeInfo.Cells(2, 7, 3, 7);
            gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle8.Range = GridRangeInfo.Cell(3, 2);
            gridRangeStyle8.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle8.StyleInfo.Text = "$Last Compliant Test Run";
            gridRangeStyle9.Range = GridRangeInfo.Cell(3, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle9.StyleInfo.Text = "$Retest Due";
            this.gridHeader.RangeStyles.AddRange(new GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9});
            this.gridHeader.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.AllowDragOutside;
            this.gridHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridHeader.RowCount = 3;
            this.gridHeader.RowHeightEntries.AddRange(new GridRowHeight[] {
            new GridRowHeight(0, 21)});
            this.gridHeader.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridHeader.Size = new System.Drawing.Size(1083, 94);
            this.gridHeader.SizingParent = this;
            this.gridHeader.SmartSizeBox = false;
            this.gridHeader.TabIndex = 5;
            this.gridHeader.ThemesEnabled = true;
            this.gridHeader.UseNewLayoutApproach = false;
            this.gridHeader.UseRightToLeftCompatibleTextBox = true;
            this.gridHeader.VerticalThumbTrack = true;
            this.gridHeader.VMargin = 10;
            this.gridHeader.VScrollBehavior = GridScrollbarMode.Disabled;
            this.gridHeader.VScrollPixel = true;
            this.gridHeader.WatermarkString = null;
            this.gridHeader.WrapByColumns = false;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.gridOverlay);
            this.pnlCenter.Controls.Add(this.gridSteps);
            this.pnlCenter.Location = new System.Drawing.Point(0, 115);
            this.borderLayout1.SetMinimumSize(this.pnlCenter, new System.Drawing.Size(1260, 413));
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition(this.pnlCenter, BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(1321, 304));
            this.pnlCenter.Size = new System.Drawing.Size(1260, 408);
            this.pnlCenter.TabIndex = 9;
            // 
            // gridOverlay
            // 
            this.gridOverlay.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
            this.gridOverlay.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMovement;
            this.gridOverlay.ColCount = 5;
            this.gridOverlay.ColWidthEntries.AddRange(new GridColWidth[] {
            new GridColWidth(0, 10),
            new GridColWidth(1, 127),
            new GridColWidth(2, 52),
            new GridColWidth(3, 52),
            new GridColWidth(4, 24),
            new GridColWidth(5, 141),
            new GridColWidth(6, 21)});
            this.gridOverlay.DefaultColWidth = 100;
            this.gridOverlay.DefaultRowHeight = 23;
            this.gridOverlay.ForceGridToExactSize = false;
            this.gridOverlay.ForceVerticalFitToParent = false;
            this.gridOverlay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridOverlay.HighlightFrozenLine = false;
            this.gridOverlay.HMargin = 10;
            this.gridOverlay.HorizontalThumbTrack = true;
            this.gridOverlay.HScrollBehavior = GridScrollbarMode.Disabled;
            this.gridOverlay.HScrollPixel = true;
            this.gridOverlay.Location = new System.Drawing.Point(451, 177);
            this.gridOverlay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridOverlay.MaxRows = -1;
            this.gridOverlay.Name = "gridOverlay";
            gridRangeStyle10.Range = GridRangeInfo.Col(1);
            gridRangeStyle10.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle11.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle11.StyleInfo.BorderMargins.Right = 3;
            gridRangeStyle11.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridRangeStyle11.StyleInfo.Text = "$Settings Group";
            gridRangeStyle12.Range = GridRangeInfo.Cell(1, 2);
            gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle12.StyleInfo.Text = "";
            gridRangeStyle13.Range = GridRangeInfo.Cell(1, 3);
            gridRangeStyle13.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle14.Range = GridRangeInfo.Cell(1, 4);
            gridRangeStyle14.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle14.StyleInfo.CellType = "CheckBox";
            gridRangeStyle14.StyleInfo.Interior = new BrushInfo(GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(248, 218, 122), System.Drawing.Color.FromArgb(254, 248, 228));
            gridRangeStyle14.StyleInfo.Text = "1";
            gridRangeStyle15.Range = GridRangeInfo.Cell(1, 5);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle15.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridRangeStyle15.StyleInfo.Text = "$Hide disabled Tests";
            this.gridOverlay.RangeStyles.AddRange(new GridRangeStyle[] {
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15});
            this.gridOverlay.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.AllowDragOutside;
            this.gridOverlay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridOverlay.RowCount = 1;
            this.gridOverlay.RowHeightEntries.AddRange(new GridRowHeight[] {
            new GridRowHeight(0, 21)});
            this.gridOverlay.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridOverlay.Size = new System.Drawing.Size(422, 56);
            this.gridOverlay.SizingParent = this.pnlCenter;
            this.gridOverlay.SmartSizeBox = false;
            this.gridOverlay.TabIndex = 6;
            this.gridOverlay.ThemesEnabled = true;
            this.gridOverlay.UseNewLayoutApproach = false;
            this.gridOverlay.VerticalThumbTrack = true;
            this.gridOverlay.VMargin = 10;
            this.gridOverlay.VScrollBehavior = GridScrollbarMode.Disabled;
            this.gridOverlay.VScrollPixel = true;
            this.gridOverlay.WatermarkString = null;
            this.gridOverlay.WrapByColumns = false;
            // 
            // gridSteps
            // 
            this.gridSteps.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
            this.gridSteps.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMovement;
            this.gridSteps.ColCount = 16;
            this.gridSteps.ColWidthEntries.AddRange(new GridColWidth[] {
            new GridColWidth(0, 35),
            new GridColWidth(1, 12),
            new GridColWidth(2, 21),
            new GridColWidth(3, 25),
            new GridColWidth(4, 139),
            new GridColWidth(5, 62),
            new GridColWidth(6, 66),
            new GridColWidth(7, 60),
            new GridColWidth(8, 111),
            new GridColWidth(9, 93),
            new GridColWidth(10, 120),
            new GridColWidth(11, 20),
            new GridColWidth(12, 120),
            new GridColWidth(13, 22),
            new GridColWidth(14, 100),
            new GridColWidth(15, 65),
            new GridColWidth(16, 21)});
            this.gridSteps.CoveredRanges.AddRange(new GridRangeInfo[] {
            GridRangeInfo.Cells(2, 6, 3, 6),
            GridRangeInfo.Cells(2, 7, 3, 7),
            GridRangeInfo.Cells(2, 8, 3, 8),
            GridRangeInfo.Cells(2, 10, 3, 11),
            GridRangeInfo.Cells(2, 12, 3, 12),
            GridRangeInfo.Cells(2, 4, 3, 4),
            GridRangeInfo.Cells(2, 3, 3, 3),
            GridRangeInfo.Cells(2, 15, 3, 15),
            GridRangeInfo.Cells(2, 9, 3, 9),
            GridRangeInfo.Cells(2, 5, 3, 5),
            GridRangeInfo.Cells(2, 13, 3, 14),
            GridRangeInfo.Cells(4, 13, 4, 14),
            GridRangeInfo.Cells(5, 3, 5, 15),
            GridRangeInfo.Cells(1, 3, 1, 15)});
            this.gridSteps.DefaultColWidth = 100;
            this.gridSteps.DefaultRowHeight = 23;
            this.gridSteps.ForceGridToExactSize = false;
            this.gridSteps.ForceVerticalFitToParent = false;
            this.gridSteps.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridSteps.HighlightFrozenLine = false;
            this.gridSteps.HMargin = 10;
            this.gridSteps.HorizontalThumbTrack = true;
            this.gridSteps.HScrollBehavior = GridScrollbarMode.Disabled;
            this.gridSteps.HScrollPixel = true;
            this.gridSteps.Location = new System.Drawing.Point(52, 5);
            this.gridSteps.MaxRows = -1;
            this.gridSteps.Name = "gridSteps";
            gridRangeStyle16.Range = GridRangeInfo.Col(1);
            gridRangeStyle16.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle17.Range = GridRangeInfo.Cols(2, 3);
            gridRangeStyle17.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle18.Range = GridRangeInfo.Col(11);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle19.Range = GridRangeInfo.Col(16);
            gridRangeStyle19.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle20.Range = GridRangeInfo.Cell(0, 0);
            gridRangeStyle20.StyleInfo.BaseStyle = "SelectionTick";
            gridRangeStyle21.Range = GridRangeInfo.Cells(1, 2, 2, 2);
            gridRangeStyle21.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle22.Range = GridRangeInfo.Cell(1, 3);
            gridRangeStyle22.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle22.StyleInfo.Text = "$Test Steps";
            gridRangeStyle23.Range = GridRangeInfo.Cell(1, 13);
            gridRangeStyle23.StyleInfo.BaseStyle = "";
            gridRangeStyle23.StyleInfo.CellType = "Static";
            gridRangeStyle23.StyleInfo.Interior = new BrushInfo(GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(248, 218, 122), System.Drawing.Color.FromArgb(254, 248, 228));
            gridRangeStyle23.StyleInfo.Text = "";
            gridRangeStyle24.Range = GridRangeInfo.Cell(1, 14);
            gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle24.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridRangeStyle24.StyleInfo.Text = "";
            gridRangeStyle25.Range = GridRangeInfo.Cell(1, 16);
            gridRangeStyle25.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle25.StyleInfo.Interior = new BrushInfo(System.Drawing.Color.AliceBlue);
            gridRangeStyle26.Range = GridRangeInfo.Cell(2, 3);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle26.StyleInfo.Text = "#";
            gridRangeStyle27.Range = GridRangeInfo.Cell(2, 4);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle27.StyleInfo.Text = "$Test Name";
            gridRangeStyle28.Range = GridRangeInfo.Cell(2, 5);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle28.StyleInfo.Text = "$Enabled";
            gridRangeStyle29.Range = GridRangeInfo.Cell(2, 6);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle29.StyleInfo.Text = "$Type";
            gridRangeStyle30.Range = GridRangeInfo.Cell(2, 7);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle30.StyleInfo.Text = "In Autorun";
            gridRangeStyle31.Range = GridRangeInfo.Cell(2, 8);
            gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle31.StyleInfo.Text = "$Comments";
            gridRangeStyle32.Range = GridRangeInfo.Cell(2, 9);
            gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle32.StyleInfo.Text = "$Regulatory/ Required";
            gridRangeStyle33.Range = GridRangeInfo.Cell(2, 10);
            gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle33.StyleInfo.Text = "$Last Run";
            gridRangeStyle34.Range = GridRangeInfo.Cell(2, 12);
            gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle34.StyleInfo.Text = "$Modified";
            gridRangeStyle35.Range = GridRangeInfo.Cell(2, 13);
            gridRangeStyle35.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle35.StyleInfo.Text = "$Created";
            gridRangeStyle36.Range = GridRangeInfo.Cell(2, 14);
            gridRangeStyle36.StyleInfo.BaseStyle = "";
            gridRangeStyle36.StyleInfo.Text = "";
            gridRangeStyle37.Range = GridRangeInfo.Cell(2, 15);
            gridRangeStyle37.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle37.StyleInfo.Text = "$Formula Errors";
            gridRangeStyle38.Range = GridRangeInfo.Cells(2, 16, 3, 16);
            gridRangeStyle38.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle39.Range = GridRangeInfo.Row(3);
            gridRangeStyle39.StyleInfo.BaseStyle = "";
            gridRangeStyle40.Range = GridRangeInfo.Cell(3, 2);
            gridRangeStyle40.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle41.Range = GridRangeInfo.Cell(3, 14);
            gridRangeStyle41.StyleInfo.Text = "";
            gridRangeStyle42.Range = GridRangeInfo.Cell(4, 3);
            gridRangeStyle42.StyleInfo.BaseStyle = "";
            gridRangeStyle42.StyleInfo.Text = "";
            gridRangeStyle43.Range = GridRangeInfo.Cell(5, 2);
            gridRangeStyle43.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle44.Range = GridRangeInfo.Cell(5, 3);
            gridRangeStyle44.StyleInfo.BaseStyle = "Footnote";
            this.gridSteps.RangeStyles.AddRange(new GridRangeStyle[] {
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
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
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle43,
            gridRangeStyle44});
            this.gridSteps.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.AllowDragOutside;
            this.gridSteps.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridSteps.RowCount = 5;
            this.gridSteps.RowHeightEntries.AddRange(new GridRowHeight[] {
            new GridRowHeight(0, 21)});
            this.gridSteps.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridSteps.Size = new System.Drawing.Size(1156, 148);
            this.gridSteps.SizingParent = this;
            this.gridSteps.SmartSizeBox = false;
            this.gridSteps.TabIndex = 1;
            this.gridSteps.ThemesEnabled = true;
            this.gridSteps.UseNewLayoutApproach = false;
            this.gridSteps.UseRightToLeftCompatibleTextBox = true;
            this.gridSteps.VerticalThumbTrack = true;
            this.gridSteps.VMargin = 10;
            this.gridSteps.VScrollBehavior = GridScrollbarMode.Disabled;
            this.gridSteps.VScrollPixel = true;
            this.gridSteps.WatermarkString = null;
            this.gridSteps.WrapByColumns = false;
            // 
            // pnlSouth
            // 
            this.pnlSouth.Controls.Add(this.pnlAutorun);
            this.pnlSouth.Controls.Add(this.pnlErrors);
            this.pnlSouth.Location = new System.Drawing.Point(0, 523);
            this.borderLayout1.SetMinimumSize(this.pnlSouth, new System.Drawing.Size(1260, 32));
            this.pnlSouth.Name = "pnlSouth";
            this.borderLayout1.SetPosition(this.pnlSouth, BorderPosition.South);
            this.borderLayout1.SetPreferredSize(this.pnlSouth, new System.Drawing.Size(47, 32));
            this.pnlSouth.Size = new System.Drawing.Size(1260, 32);
            this.pnlSouth.TabIndex = 10;
            // 
            // flowLayoutAutorun
            // 
            this.flowLayoutAutorun.Alignment = FlowAlignment.Center;
            this.flowLayoutAutorun.ContainerControl = this.pnlAutorun;
            this.flowLayoutAutorun.HorzNearMargin = 10;
            this.flowLayoutAutorun.TopMargin = 5;
            // 
            // TestStepsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlNorth);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlSouth);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TestStepsPanel";
            this.Size = new System.Drawing.Size(1260, 555);
            this.pnlAutorun.ResumeLayout(false);
            this.pnlAutorun.PerformLayout();
            this.pnlErrors.ResumeLayout(false);
            this.pnlErrors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.pnlNorth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHeader)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOverlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSteps)).EndInit();
            this.pnlSouth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutAutorun)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
