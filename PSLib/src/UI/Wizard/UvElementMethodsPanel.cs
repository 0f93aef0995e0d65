/*
 * Builds and maintains an editable grid of test methods for relay element groups, with one block
 * for each enabled group that has elements. Each resync trims the grid back to its header row.
 * AddGroup then appends, for each group, a banner row, one pickup row per element, either a single
 * combined timing row or one timing row per element, and a spacer row. Cells are bound to the
 * groups' method-info objects with this panel as the listener, so every edit comes back through
 * CellChanged; it opens the phases dialog or the input-type popup for button cells, then calls
 * NotifyModelChanged. The popup is created on the first ResyncToModel, and its parent item's Tag
 * carries the clicked method from CellChanged to InputMenu_Click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Util;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Methods panel for under voltage relays
    /// </summary>
    public class UvElementMethodsPanel : WizardInnerPanelBase, ICellChangeListener
    {
        /// <summary>
        /// First row below the frozen header, where the rows of the first group begin.
        /// </summary>
        const int s_ixRow1stGrp = 2;
        /// <summary>
        /// Tag strings given to the two kinds of button cell. CellChanged receives them as
        /// sDataMember, so they must differ from every bound property name it switches on, such as
        /// "RawTest" and "IsTimeTestsCombined".
        /// </summary>
        private const string PHSBTN = "PhsBtn";
        private const string SENSBTN = "SensBtn";

        /// <summary>
        /// Column for the section labels "Pickup Tests" and "Timing Tests"; on later rows of a
        /// block it is recoloured to the panel background.
        /// </summary>
        const int RHD = 1;

        /// <summary>
        /// Grid column indexes used by AddGroup and the header setup. Columns 9 and 10, between TYP
        /// and PHS, are written as literals; column 10 holds the input-type button. BTN is the last
        /// of the designer's 12 columns.
        /// </summary>
        const int ID = 2;
        const int CMB = 3;
        const int LBL = 4;
        const int TST = 5;
        const int SEN = 6;
        const int INP = 7;
        private const int TYP = 8;
        const int PHS = 11;
        const int BTN = 12;
        /// <summary>
        /// Stays null until the first ResyncToModel, yet CellChanged and InputMenu_Click both
        /// dereference it, so no button row can exist before a resync has run.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oInputTypeMenu;

        public UvElementMethodsPanel()
        {
            // The designer code must run first because every later step works on grid1, which it
            // creates.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            InitializeInputIDs();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            DoLayout();
        }

        /// <summary>
        /// Handles a pick from the input-type popup. The method whose type changes is read from the
        /// popup's parent item Tag, which CellChanged sets to the clicked row's method before
        /// showing the menu, so the menu must not be shown from elsewhere without setting that Tag.
        /// </summary>
        protected void InputMenu_Click(Object oSender, EventArgs e)
        {
            // The cell is read before the model changes, so the image is redrawn where the click
            // happened.
            Syncfusion.Windows.Forms.Grid.GridCurrentCell oCell = this.grid1.CurrentCell;
            WizMethodInfoBase oMethod = (WizMethodInfoBase)m_oInputTypeMenu.ParentBarItem.Tag; ;

            // Each menu item's Tag must hold an EWiredInput, because the cast throws for anything
            // else.
            oMethod.SenseType = (EWiredInput)((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag;

            // The image is redrawn at the grid's current cell, taken to be the button that opened
            // the menu.
            DisplayWiredInputType(this.grid1, oCell.RowIndex, oCell.ColIndex, oMethod.SenseType);
            // A sense-type change does not ask for a settings refresh, unlike phase and test-type
            // changes in CellChanged.
            NotifyModelChanged(false);
        }

        #region Grid Initialization

        private void InitializeGrid()
        {
            this.grid1.BeginUpdate();

            // Row 0 and column 0 are the grid's built-in headers; hiding them leaves row 1 as the
            // panel's own column-header row.
            this.grid1.HideRows[0] = this.grid1.HideCols[0] = true;

            // These widths replace the designer's widths for the check-box and button columns with
            // the shared preference width.
            this.grid1.ColWidths[CMB] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            this.grid1.ColWidths[TYP] = this.grid1.ColWidths[10] = this.grid1.ColWidths[BTN] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            // Freezing one row keeps the column headers fixed, which is why group rows start at
            // s_ixRow1stGrp.
            this.grid1.Rows.FrozenCount = 1;

            // The top-left header cell takes the panel colour so it blends with the background.
            this.grid1.SetCellBackColor(1, 1, this.BackColor);
            this.grid1.UseNewLayoutApproach = true;
            this.grid1.EndUpdate();

            // The top offset also feeds DoLayout's height calculation; the left offset is replaced
            // there by centring.
            this.grid1.Location = new System.Drawing.Point(20, 20);
            // Extra width past the grid's exact width leaves room so columns are not clipped while
            // scrolling is off.
            this.grid1.Width = this.grid1.ExactWidth + 30;
        }

        private void InitializeLiterals()
        {
            // Replaces the designer's header text in the TYP cell with the string from SR.
            this.grid1.SetCellValue(1, TYP, SR.WiredInputs_InputType);
        }

        #endregion

        #region Model Synchronization

        protected override void ResyncToModel()
        {
            // The popup menu is built once, on first resync, and reused for every row afterwards.
            if (null == m_oInputTypeMenu)
            {
                // The same handler serves every item; the item's Tag selects the EWiredInput
                // value.
                m_oInputTypeMenu = F6MenuHelper.BuildSenseInputTypePopupMenu(new EventHandler(InputMenu_Click));
            }

            ResyncSingleGridToModel(grid1);
        }

        #region Grid Syncing
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // RowCount is cut back to 1 so only the frozen column-header row survives; every group
            // row below is rebuilt from the model by AddGroup on each resync, and covered ranges
            // are reset for the same reason.
            int ix = (this.grid1.RowCount = 1);

            this.grid1.ResetCoveredRanges();
            // These three ranges match the designer's covered header cells, which
            // ResetCoveredRanges has just removed.
            this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(ix, ID, ix, CMB));
            this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(ix, TYP, ix, 10));
            this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(ix, PHS, ix, BTN));

            // Only enabled groups, elements are displayed
            foreach (WizGroupBase oGrp in Groups)
            {
                // A group with no elements would produce only a banner and empty section headers,
                // so it is skipped.
                if (oGrp.Enabled && oGrp.Elements.Count > 0)
                {
                    AddGroup(oGrp);
                }
            }
        }

        /// <summary>
        /// The groups the grid lists, in the wizard's order; the overvoltage panel lists its own.
        /// </summary>
        protected virtual IEnumerable<WizGroupBase> Groups
        {
            get { return WizardModel.UnderVoltageGroups.Select(eGrp => this.Model.UvGroups[eGrp]); }
        }

        /// <summary>
        /// Values offered in the TST drop-down of pickup rows; overriding this changes the choices
        /// without changing the layout.
        /// </summary>
        protected virtual EWizardTest[] AllowedPickupTests
        {
            get { return WizUvMethodInfo.AllowedPickupTests; }
        }

        /// <summary>
        /// Values offered in the TST drop-down of per-element timing rows; the combined row does
        /// not use it.
        /// </summary>
        protected virtual EWizardTest[] AllowedTimingTests
        {
            get { return WizUvMethodInfo.AllowedTimingTests; }
        }

        /// <summary>
        /// Appends one group's rows starting after the current last row. Example with RowCount 1
        /// and two elements, not combined: banner at row 2, pickup rows 3 and 4, timing rows 5 and
        /// 6, and spacer row 7; the next group's banner lands on row 8. When combined, the single
        /// timing row is 5 and the spacer is 6.
        /// </summary>
        private void AddGroup(WizGroupBase oGrp)
        {
            int ix;

            #region Header

            // Each group starts with a banner row whose ID cell is covered across to the phases
            // button column, so it reads as one wide header.
            ix = ++this.grid1.RowCount;

            this.grid1.SetCellBackColor(ix, RHD, this.BackColor);
            this.grid1.SetBaseStyle(ix, ID, EGridBaseStyle.RowHeader3);
            this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(ix, ID, ix, BTN));

            this.grid1.SetCellValue(ix, ID, "$" + oGrp.Group + " Elements");
            #endregion
            #region Pickup Tests
            ix = ++this.grid1.RowCount;

            this.grid1.SetBaseStyle(ix, RHD, EGridBaseStyle.RowHeader5);
            this.grid1.SetCellValue(ix, RHD, "$Pickup Tests");
            this.grid1[ix, RHD].HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;

            // Tracks whether the current row is the first of its block, since only that row keeps
            // the styled section label.
            bool bFirstElement = true;
            foreach (WizElementBase oElem in oGrp.Elements)
            {
                WizMethodInfoBase oInfo = oElem.PickupInfo;

                // Only the first row of a block keeps the styled section header in column RHD;
                // later rows get the panel back color so the header looks like a single label.
                if (!bFirstElement)
                {
                    this.grid1.SetCellBackColor(ix, RHD, this.BackColor);
                }

                // The element ID spans the ID and CMB columns on pickup rows; on the first timing
                // row these two columns instead hold the "Combined" label and check box.
                this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(ix, ID, ix, CMB));
                this.grid1.SetCellValue(ix, ID, oElem.ElementID);
                this.grid1.SetCellReadOnly(ix, ID, true);

                // Binding with this panel as the listener routes the edit to CellChanged, where
                // "Label" falls to the default case and notifies without a settings refresh.
                this.grid1.SetTextBinding(ix, LBL, this, null, oInfo, "Label");
                this.grid1.SetEnumBindingList(ix, TST, this, null, oInfo, "RawTest",
                    F6Shared.Localizer, typeof(EWizardTest), string.Empty, AllowedPickupTests);
                // Passing the element lets the sense cell be set up per element; the combined row
                // passes null because it belongs to no single element.
                SetupSenseCell(this.grid1, ix, SEN, this, oElem, oInfo);
                this.grid1.SetBaseStyle(ix, INP, EGridBaseStyle.WizInputGridCell);
                this.grid1.SetChoiceListBinding(ix, INP, this, null, oInfo, "SenseInput", m_cInputIDs);
                // Columns TYP to 10 hold the input-type image, a button-styled cell and the last
                // cell that opens the input-type menu; the header row covers these same columns.
                this.grid1.MakeImageCell(ix, TYP, F6ImagesHelper.ContactPotentialImageList, -1);
                this.grid1.SetBaseStyle(ix, 9, EGridBaseStyle.WizButtonGridCell);
                this.grid1.SetBaseStyle(ix, 10, EGridBaseStyle.LastGridCell);
                // oInfo is the object CellChanged later receives as oTag and stores on the popup
                // for InputMenu_Click.
                this.grid1.SetButtonBinding(ix, 10, this, oInfo, ECustomCellModel.ButtonLast, new string[] { SENSBTN });
                // This is the same call InputMenu_Click makes after a pick, so the initial image
                // and later updates go through one path.
                DisplayWiredInputType(this.grid1, ix, 10, oInfo.SenseType);
                this.grid1.SetCellValue(ix, PHS, oInfo.SelectedFaultPhasesAsString, true);
                // The phases text is read-only; it changes only through the PHSBTN dialog.
                this.grid1.SetCellReadOnly(ix, PHS, true);
                this.grid1.SetButtonBinding(ix, BTN, this, oInfo, ECustomCellModel.ButtonFirst, new string[] { PHSBTN });

                // The row count grows after each element, so ix always points at the next free
                // row; after the loop that row becomes the first timing-test row rather than a
                // blank one.
                ix = ++this.grid1.RowCount;
                bFirstElement = false;
            }

            #endregion
            #region Timing Tests
            // The "Timing Tests" header shares its row with the first timing entry, as the "Pickup
            // Tests" header does with the first pickup entry.
            this.grid1.SetBaseStyle(ix, RHD, EGridBaseStyle.RowHeader5);
            this.grid1.SetCellValue(ix, RHD, "$Timing Tests");
            this.grid1[ix, RHD].HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;

            #region Combined / Individual
            // The "Combined" label and check box share the first timing row, in the ID and CMB
            // columns.
            this.grid1.SetBaseStyle(ix, ID, EGridBaseStyle.RowHeader5);
            this.grid1.SetCellValue(ix, ID, "Combined");

            // Toggling this check box reaches CellChanged as "IsTimeTestsCombined", which asks for
            // a settings refresh so the timing rows are rebuilt in the other layout.
            this.grid1.SetCheckBoxBinding(ix, CMB, this, null, oGrp, "IsTimeTestsCombined");
            this.grid1.SetCellBackColor(ix, CMB, this.BackColor);
            #endregion

            bFirstElement = true;
            // When timing tests are combined, one row bound to the group's CombinedTimedInfo
            // replaces the per-element timing rows, and its test column is fixed text rather than
            // a drop-down.
            if (oGrp.IsTimeTestsCombined)
            {
                // One method info stands for the timing test of every element in the group.
                WizMethodInfoBase oInfo = oGrp.CombinedTimedInfo;

                this.grid1.SetBaseStyle(ix, INP, EGridBaseStyle.WizInputGridCell);
                this.grid1.SetTextBinding(ix, LBL, this, null, oInfo, "Label");

                // The test is fixed text rather than a drop-down bound to "RawTest", so
                // CellChanged never sees a test-type change from this row.
                this.grid1.SetCellValue(ix, TST, F6Shared.Localizer.EnumString(typeof(EProtestGRT), EProtestGRT.Combined));
                SetupSenseCell(this.grid1, ix, SEN, this, null, oInfo);
                this.grid1.SetChoiceListBinding(ix, INP, this, null, oInfo, "SenseInput", m_cInputIDs);
                this.grid1.MakeImageCell(ix, TYP, F6ImagesHelper.ContactPotentialImageList, -1);
                this.grid1.SetBaseStyle(ix, 9, EGridBaseStyle.WizButtonGridCell);
                this.grid1.SetBaseStyle(ix, 10, EGridBaseStyle.LastGridCell);
                this.grid1.SetButtonBinding(ix, 10, this, oInfo, ECustomCellModel.ButtonLast, new string[] { SENSBTN });
                DisplayWiredInputType(this.grid1, ix, 10, oInfo.SenseType);
                this.grid1.SetCellValue(ix, PHS, oInfo.SelectedFaultPhasesAsString, true);
                this.grid1.SetCellReadOnly(ix, PHS, true);
                this.grid1.SetButtonBinding(ix, BTN, this, oInfo, ECustomCellModel.ButtonFirst, new string[] { PHSBTN });

                // As in the per-element branch, ix moves to the next free row, which becomes the
                // group's spacer.
                ix = ++this.grid1.RowCount;
            }
            else
            {
                foreach (WizElementBase oElem in oGrp.Elements)
                {
                    WizMethodInfoBase oInfo = oElem.TimedInfo;

                    if (!bFirstElement)
                    {
                        // Later timing rows blank the RHD to CMB span, so only the first timing
                        // row shows the section label and the combine check box.
                        this.grid1.SetBaseStyle(ix, RHD, EGridBaseStyle.WizGroupSpacingRow);
                        this.grid1.SetCellBackColor(ix, RHD, this.BackColor);
                        this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(ix, RHD, ix, CMB));
                    }
                    this.grid1.SetBaseStyle(ix, INP, EGridBaseStyle.WizInputGridCell);
                    this.grid1.SetTextBinding(ix, LBL, this, null, oInfo, "Label");
                    this.grid1.SetEnumBindingList(ix, TST, this, null, oInfo, "RawTest",
                            F6Shared.Localizer, typeof(EWizardTest), string.Empty, AllowedTimingTests);
                    SetupSenseCell(this.grid1, ix, SEN, this, oElem, oInfo);
                    this.grid1.SetChoiceListBinding(ix, INP, this, null, oInfo, "SenseInput", m_cInputIDs);
                    this.grid1.MakeImageCell(ix, TYP, F6ImagesHelper.ContactPotentialImageList, -1);
                    this.grid1.SetBaseStyle(ix, 9, EGridBaseStyle.WizButtonGridCell);
                    this.grid1.SetBaseStyle(ix, 10, EGridBaseStyle.LastGridCell);
                    this.grid1.SetButtonBinding(ix, 10, this, oInfo, ECustomCellModel.ButtonLast, new string[] { SENSBTN });
                    DisplayWiredInputType(this.grid1, ix, 10, oInfo.SenseType);
                    this.grid1.SetCellValue(ix, PHS, oInfo.SelectedFaultPhasesAsString, true);
                    this.grid1.SetCellReadOnly(ix, PHS, true);
                    this.grid1.SetButtonBinding(ix, BTN, this, oInfo, ECustomCellModel.ButtonFirst, new string[] { PHSBTN });

                    ix = ++this.grid1.RowCount;
                    bFirstElement = false;
                }
            }
            #endregion

            // Trimming covers the phase column from the first group row to the current last row,
            // so each later group widens the range to include all rows added so far.
            this.grid1.SetTextTrimming(System.Drawing.StringTrimming.EllipsisWord, false,
                GridRangeInfo.Cells(s_ixRow1stGrp, PHS, this.grid1.RowCount, PHS));

            // The row left free after the last test row becomes a thin 5-pixel spacer between
            // groups; the next group's banner is added after it.
            this.grid1.RowHeights[ix] = 5;
            this.grid1.SetBaseStyle(EGridBaseStyle.WizGroupSpacingRow, GridRangeInfo.Row(ix));
            // The style and colour apply to the whole spacer row, so no grid cell shows in the
            // gap.
            this.grid1.SetCellBackColor(this.BackColor, GridRangeInfo.Row(ix));
        }

        #endregion

        #endregion

        #region Callbacks, Handlers, Event Related

        /// <summary>
        /// Button cells report their tag string as the data member, so PHSBTN and SENSBTN are told
        /// apart here from real bound properties such as "RawTest".
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol,
            object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Only phase, combine and test-type changes ask for a settings refresh; other bound
            // edits notify with false.
            bool bRefreshSettingsGrid = false;
            switch (sDataMember)
            {
                case PHSBTN:
                    // The using block disposes the dialog whether or not it returns OK; the dialog
                    // edits the method passed as oTag.
                    using (TestPhasesDialog dlg = new TestPhasesDialog((WizMethodInfoBase)oTag))
                    {
                        if (System.Windows.Forms.DialogResult.OK != dlg.ShowDialog(this.TopLevelControl))
                        {
                            // A cancelled phases dialog returns without notifying, so the model is
                            // not marked changed.
                            return;
                        }
                    }
                    // After OK the phases have changed, so a refresh is requested.
                    bRefreshSettingsGrid = true;
                    break;
                case SENSBTN:
                    {
                        // The menu opens 5 pixels inside the clicked button cell's rectangle.
                        System.Drawing.Rectangle rtButton = this.grid1.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(ixRow, ixCol));

                        // Setting the Tag before Show is required, because InputMenu_Click reads
                        // the method only from here.
                        this.m_oInputTypeMenu.ParentBarItem.Tag = oTag;
                        m_oInputTypeMenu.Show(this.grid1, new System.Drawing.Point(5 + rtButton.X, 5 + rtButton.Y));
                    }
                    // Opening the menu changes nothing yet; the notify happens in InputMenu_Click
                    // once a type is chosen.
                    return;
                case "IsTimeTestsCombined":
                    bRefreshSettingsGrid = true;
                    break;
                // Changing a test type can alter the settings grid, so it asks for a refresh as
                // well.
                case "RawTest":
                    bRefreshSettingsGrid = true;
                    break;
                // Edits such as label or sense input still reach NotifyModelChanged, without a
                // refresh.
                default:
                    break;
            }

            NotifyModelChanged(bRefreshSettingsGrid);
        }

        #endregion      

        #region Layout Methods, Rendering related

        private void DoLayout()
        {
            // The grid keeps the same gap above the footnote as it has above itself at its top.
            this.grid1.Height = this.lblFootnote.Top - 2 * this.grid1.Top;
            // Centres the grid horizontally. For example, a 925-pixel panel and an 855-pixel grid
            // give a left edge of 35.
            this.grid1.Left = (this.Width - this.grid1.Width) / 2;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer-created components are disposed here, and only when the container
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Generated
        private System.ComponentModel.IContainer components;
        private BoundGrid grid1;
        /// <summary>
        /// Anchored to the bottom left, so its Top moves as the panel resizes and DoLayout sizes
        /// the grid from it; with Top 390 and a grid Top of 20, the grid is 350 pixels high.
        /// </summary>
        private System.Windows.Forms.Label lblFootnote;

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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle43 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle44 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle45 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle46 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle53 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle54 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle55 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle56 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle57 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle58 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle59 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle60 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle62 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle63 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle64 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle65 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle66 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle67 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle68 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle69 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.lblFootnote = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PropagateToParentOnLeftRight;
            this.grid1.ColCount = 12;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 95),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 62),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 97),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 98),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 73),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 179),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 28)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 2, 10, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 2, 14, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 2, 18, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 11, 1, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 8, 1, 10)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(18, 19);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(12);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$ID";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Label";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Test";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Sense";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 7);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Sense Input";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 8);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Sense Type";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 11);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Test Phases";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle12.StyleInfo.Text = "$Phase element";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 6);
            gridRangeStyle13.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 2, 12);
            gridRangeStyle14.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle15.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 4, 6);
            gridRangeStyle16.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 11, 4, 11);
            gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle17.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridRangeStyle17.StyleInfo.Text = "";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle18.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle19.StyleInfo.Text = "Combined";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle20.StyleInfo.CellType = "CheckBox";
            gridRangeStyle20.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(232))))));
            gridRangeStyle20.StyleInfo.Text = "1";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 4);
            gridRangeStyle21.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle21.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
            gridRangeStyle22.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle23.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle23.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle24.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle24.StyleInfo.Text = "$Ground Element";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 3, 6, 6);
            gridRangeStyle25.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 11, 6, 12);
            gridRangeStyle26.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle27.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 8, 6);
            gridRangeStyle28.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 11, 8, 11);
            gridRangeStyle29.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle29.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridRangeStyle29.StyleInfo.Text = "";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle30.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle31.StyleInfo.Text = "Combined";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 3);
            gridRangeStyle32.StyleInfo.CellType = "CheckBox";
            gridRangeStyle32.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(232))))));
            gridRangeStyle32.StyleInfo.Text = "1";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 4);
            gridRangeStyle33.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(9);
            gridRangeStyle34.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle35.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle35.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 2);
            gridRangeStyle36.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle36.StyleInfo.Text = "$Neutral Ground Element";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 3, 10, 6);
            gridRangeStyle37.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 11, 10, 12);
            gridRangeStyle38.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle39.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle39.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 5, 12, 6);
            gridRangeStyle40.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 11, 12, 11);
            gridRangeStyle41.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle41.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridRangeStyle41.StyleInfo.Text = "";
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle42.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle42.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 2);
            gridRangeStyle43.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle43.StyleInfo.Text = "Combined";
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 3);
            gridRangeStyle44.StyleInfo.CellType = "CheckBox";
            gridRangeStyle44.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(232))))));
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 4);
            gridRangeStyle45.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(13);
            gridRangeStyle46.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle47.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle47.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
            gridRangeStyle48.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle48.StyleInfo.Text = "$Residual Ground Element";
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 3, 14, 6);
            gridRangeStyle49.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 11, 14, 12);
            gridRangeStyle50.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
            gridRangeStyle51.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle51.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 5, 16, 6);
            gridRangeStyle52.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 11, 16, 11);
            gridRangeStyle53.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle53.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridRangeStyle53.StyleInfo.Text = "";
            gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 1);
            gridRangeStyle54.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle54.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 2);
            gridRangeStyle55.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle55.StyleInfo.Text = "Combined";
            gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 3);
            gridRangeStyle56.StyleInfo.CellType = "CheckBox";
            gridRangeStyle56.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(232))))));
            gridRangeStyle56.StyleInfo.Text = "1";
            gridRangeStyle57.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 4);
            gridRangeStyle57.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(17);
            gridRangeStyle58.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(18, 1);
            gridRangeStyle59.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle59.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(18, 2);
            gridRangeStyle60.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle60.StyleInfo.Text = "$Negative Sequence Ground Element";
            gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 3, 18, 6);
            gridRangeStyle61.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle62.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 11, 18, 12);
            gridRangeStyle62.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle63.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(19, 1);
            gridRangeStyle63.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle63.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle64.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(19, 5, 20, 6);
            gridRangeStyle64.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle65.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(19, 11, 20, 11);
            gridRangeStyle65.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle65.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridRangeStyle65.StyleInfo.Text = "";
            gridRangeStyle66.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 1);
            gridRangeStyle66.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle66.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle67.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 2);
            gridRangeStyle67.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle67.StyleInfo.Text = "Combined";
            gridRangeStyle68.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 3);
            gridRangeStyle68.StyleInfo.CellType = "CheckBox";
            gridRangeStyle68.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(232))))));
            gridRangeStyle68.StyleInfo.Text = "1";
            gridRangeStyle69.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 4);
            gridRangeStyle69.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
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
            gridRangeStyle14,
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
            gridRangeStyle44,
            gridRangeStyle45,
            gridRangeStyle46,
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52,
            gridRangeStyle53,
            gridRangeStyle54,
            gridRangeStyle55,
            gridRangeStyle56,
            gridRangeStyle57,
            gridRangeStyle58,
            gridRangeStyle59,
            gridRangeStyle60,
            gridRangeStyle61,
            gridRangeStyle62,
            gridRangeStyle63,
            gridRangeStyle64,
            gridRangeStyle65,
            gridRangeStyle66,
            gridRangeStyle67,
            gridRangeStyle68,
            gridRangeStyle69});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Full | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Multiple) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizingTip)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 20;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 14),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 38),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(13, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(17, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeContent;
            this.grid1.Size = new System.Drawing.Size(888, 355);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 1;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // lblFootnote
            // 
            this.lblFootnote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFootnote.AutoSize = true;
            this.lblFootnote.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFootnote.ForeColor = System.Drawing.Color.Navy;
            this.lblFootnote.Location = new System.Drawing.Point(15, 390);
            this.lblFootnote.Name = "lblFootnote";
            this.lblFootnote.Size = new System.Drawing.Size(638, 16);
            this.lblFootnote.TabIndex = 7;
            this.lblFootnote.Text = "* $Combine all time tests for group of elements into one test (TOVPLT) or test sep" +
                "arately (TOVPLT or TIMEV)";
            // 
            // UvElementMethodsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblFootnote);
            this.Controls.Add(this.grid1);
            this.Name = "UvElementMethodsPanel";
            this.Size = new System.Drawing.Size(925, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
