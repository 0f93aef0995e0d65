/*
 * Shows a wizard grid of over frequency test methods. Each enabled group that has elements gets a
 * banner, one pickup row per element, and timing rows, either one combined row or one per element,
 * with each row bound to a method info object. ResyncToModel builds the shared sense type popup
 * menu once and hands grid1 to ResyncSingleGridToModel. ResyncGridToModel resets the row count and
 * merges, then AddGroup appends each group's rows in order. User actions come back through
 * CellChanged. It opens the phase dialog, shows the popup menu (whose choice InputMenu_Click
 * applies), or tells the model what changed and whether the rows must be rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.UI.Grid;
using Obsaro.F6;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Model;
using Obsaro.F6.Util;
using Obsaro.Preferences;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Each binding call in AddGroup passes this as the listener, so every bound cell edit and
    /// button click arrives in CellChanged.
    /// </summary>
    public class OfElementMethodsPanel : WizardInnerPanelBase, ICellChangeListener
    {
        #region Public members

        public OfElementMethodsPanel()
        {
            InitializeComponent();

            // InitializeComponent must run first because InitializeGrid and InitializeLiterals
            // both work on grid1, which it creates.
            this.InitializeGrid();
            this.InitializeLiterals();
            this.InitializeInputIDs();
        }

        #endregion


        #region Protected members

        /// <summary>
        /// Called when the <see cref="OfElementMethodsPanel"/> is resized.
        /// </summary>
        /// <param name="e">Provides data about the Layout event.</param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            this.DoLayout();
        }

        /// <summary>
        /// Handle a popup menu item click event for a wired sense input type cell dropdown menu.
        /// </summary>
        /// <param name="oSender">The object that fired this event.</param>
        /// <param name="e">Additional information about this event.</param>
        protected void InputMenu_Click(object oSender, EventArgs e)
        {
            // The current cell supplies the row and column handed to DisplayWiredInputType; in
            // AddGroup that call is made with the picker button column 10.
            GridCurrentCell oCell = grid1.CurrentCell;
            // The tag was set to the row's method info when the sense button was clicked, so the
            // menu item changes that row's model object.
            WizMethodInfoBase oInfo = (WizMethodInfoBase)m_oInputTypeMenu.ParentBarItem.Tag;

            // The clicked item's Tag is cast to EWiredInput, so every item in the popup menu must
            // carry one.
            oInfo.SenseType = (EWiredInput)((BarItem)oSender).Tag;
            // The type cell is redrawn directly, which is why the notification below does not ask
            // for a full resync.
            this.DisplayWiredInputType(grid1, oCell.RowIndex, oCell.ColIndex, oInfo.SenseType);
            NotifyModelChanged(false);
        }

        /// <summary>
        /// The groups the grid lists, in the wizard's order; the under frequency panel lists its own
        /// in the same grid.
        /// </summary>
        protected virtual IEnumerable<WizFrequencyGroupBase> Groups
        {
            // Each key in WizardModel.OverFrequencyGroups is looked up in Model.OfGroups. The
            // sequence is lazy, so it is evaluated again on every resync, and the key order sets
            // the banner order.
            get { return WizardModel.OverFrequencyGroups.Select(e => Model.OfGroups[e]); }
        }

        /// <summary>
        /// The tests the pickup and timing rows offer.
        /// </summary>
        protected virtual EWizardTest[] AllowedPickupTests
        {
            get { return WizOfMethodInfo.AllowedPickupTests; }
        }

        /// <summary>
        /// These choices feed the test dropdown on per-element timing rows only; the combined row
        /// shows fixed text instead.
        /// </summary>
        protected virtual EWizardTest[] AllowedTimingTests
        {
            get { return WizOfMethodInfo.AllowedTimingTests; }
        }

        #endregion


        #region Private members

        /// <summary>
        /// Initialize the grid that go in this panel.
        /// </summary>
        private void InitializeGrid()
        {
            // BeginUpdate and EndUpdate bracket the batch of size and style changes.
            grid1.BeginUpdate();

            //Hide the header row and column
            grid1.HideRows[0] = grid1.HideCols[0] = true;

            // setup some column widths
            GridModelRowColSizeIndexer oColWidths = grid1.ColWidths;
            // The narrow columns hold the merged ID tail, the sense type icon, the picker button
            // and the phase button, and all use the shared button width.
            oColWidths[3] = grid1.ColWidths[8] = grid1.ColWidths[10] = oColWidths[BTN] = Preferences.StylePreferences.GridButtonCellWidth;

            // Row 0 is hidden, so freezing one row keeps the column header row 1 in view while the
            // groups scroll.
            grid1.Rows.FrozenCount = 1;
            // Cell (1,1) is the empty corner above the row captions and gets the panel background.
            grid1.SetCellBackColor(1, 1, BackColor);

            grid1.UseNewLayoutApproach = true;
            grid1.EndUpdate();
            // The top offset of 20 is also what DoLayout uses to size the grid's height, while the
            // left edge is recomputed there to centre the grid.
            grid1.Location = new Point(20, 20);
            // ExactWidth is read after EndUpdate so that the column widths set above are included.
            grid1.Width = grid1.ExactWidth + 30;
        }

        /// <summary>
        /// Initialize some literals for display
        /// </summary>
        private void InitializeLiterals()
        {
            // Row 1 is the column-header row, which ResyncGridToModel keeps.
            grid1.SetCellValue(1, 8, SR.WiredInputs_InputType);
        }

        /// <summary>
        /// Rebuilds the whole grid from the model; the menu check runs first so that CellChanged
        /// always has a menu to show.
        /// </summary>
        protected override void ResyncToModel()
        {
            if (null == m_oInputTypeMenu)
            {
                // The popup menu is built once on first resync and reused for every sense button
                // in the grid.
                m_oInputTypeMenu = F6MenuHelper.BuildSenseInputTypePopupMenu(new EventHandler(InputMenu_Click));
            }
            ResyncSingleGridToModel(grid1);
        }

        /// <summary>
        /// Resynchronize a grid to the model.
        /// </summary>
        /// <param name="oGrid">The grid to resynchronize.</param>
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            //Start of header grid displayed
            int ixRow = grid1.RowCount = 1; 
            // The grid is rebuilt on every resync, so merges from the designer and from earlier
            // passes are cleared first. Only the header row's merges are restored here, and each
            // group adds its own.
            grid1.ResetCoveredRanges();
            // Columns 2 to 3 hold the ID, 8 to 10 hold the sense type, and 11 to 12 hold the
            // phases with their button, matching the merges on each data row.
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 2, ixRow, 3));
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 8, ixRow, 10));
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 11, ixRow, 12));
            //End of header grid displayed
            
            foreach (WizFrequencyGroupBase oGrp in Groups)
            {
                // A disabled group or one with no elements gets no banner and no rows at all.
                if (oGrp.Enabled && oGrp.Elements.Count > 0)
                {
                    // Rows are appended, so a group with two elements whose timing tests are not
                    // combined, starting after header row 1, gets banner 2, pickup rows 3 and 4,
                    // timing rows 5 and 6, and spacer row 7.
                    AddGroup(oGrp);
                }
            }
        }

        /// <summary>
        /// Add group to the panel.
        /// </summary>
        /// <param name="oGrp">The group to add.</param>
        private void AddGroup(WizGroupBase oGrp)
        {
            //Generic title block for Group Name
            int ixRow = ++grid1.RowCount; 
            // The banner is merged across columns 2 to 12, leaving column 1 in the panel
            // background.
            grid1.SetCellBackColor(ixRow, 1, BackColor);
            grid1.SetBaseStyle(ixRow, 2, EGridBaseStyle.CenterBanner);
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 2, ixRow, 12));
            grid1.SetCellValue(ixRow, 2, "$" + oGrp.Group + " Elements");

            // --- Pickup Tests ---
            ixRow = ++grid1.RowCount;
            // Groups with no elements never reach AddGroup, so this caption always sits on a real
            // pickup row.
            grid1.SetBaseStyle(ixRow, 1, EGridBaseStyle.GenericRowHeader);
            grid1.SetCellValue(ixRow, 1, "$Pickup Tests");
            grid1[ixRow, 1].HorizontalAlignment = GridHorizontalAlignment.Right;
            bool bFirst = true;
            foreach (WizElementBase oEle in oGrp.Elements)
            {
                WizMethodInfoBase oInfo = oEle.PickupInfo;

                // Only the first pickup row keeps the "Pickup Tests" caption in column 1. Later
                // rows blank it so the caption appears once per group.
                if (!bFirst)
                {
                    grid1.SetCellBackColor(ixRow, 1, BackColor);
                }

                // The ID spans columns 2 and 3, so the narrow column 3 shows no separate value on
                // pickup rows.
                grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 2, ixRow, 3));

                grid1.SetCellValue(ixRow, 2, oEle.ElementID);
                // The element ID is plain text and read-only, because it is not bound to the
                // model.
                grid1.SetCellReadOnly(ixRow, ID, true);
                // Label edits reach CellChanged under the member name "Label" and take the default
                // path with no full resync.
                grid1.SetTextBinding(ixRow, LBL, this, null,
                    oInfo, "Label");
                // The test dropdown offers only AllowedPickupTests. A change reports "RawTest",
                // which forces a resync because it can change how the rows look.
                grid1.SetEnumBindingList(ixRow, TST, this, null,
                    oInfo, "RawTest", F6Shared.Localizer, typeof(EWizardTest), string.Empty,
                    AllowedPickupTests);

                this.SetupSenseCell(grid1, ixRow, SEN, this, oEle, oInfo);

                // The choice list for SenseInput comes from m_cInputIDs; a change takes the
                // default path in CellChanged.
                grid1.SetBaseStyle(ixRow, INP, EGridBaseStyle.LimitedEditable);
                grid1.SetChoiceListBinding(ixRow, INP, this, null,
                    oInfo, "SenseInput", m_cInputIDs);

                grid1.MakeImageCell(ixRow, TYP, F6ImagesHelper.ContactPotentialImageList, -1);
                // Column 9 is hidden on every data row, and the header merge over columns 8 to 10
                // covers it.
                grid1.SetBaseStyle(ixRow, 9, EGridBaseStyle.Invisible);

                // button for wired/electronic input picker
                grid1.SetBaseStyle(ixRow, 10, EGridBaseStyle.LimitedEditableSpecial);
                // The method info passed here becomes oTag in CellChanged. For SENSBTN it is
                // stored on the menu's ParentBarItem and cast back to WizMethodInfoBase in
                // InputMenu_Click, so it must be a WizMethodInfoBase.
                grid1.SetButtonBinding(ixRow, 10, this, oInfo,
                    ECustomCellModel.HrzDoubleLineImageButton, new string[] { SENSBTN });
                // The type image is set from the current model value, because that column is not
                // bound and shows nothing until it is drawn here.
                this.DisplayWiredInputType(grid1, ixRow, 10, oInfo.SenseType);

                // setup last two columns
                grid1.SetCellValue(ixRow, PHS, oInfo.SelectedFaultPhasesAsString, true);
                // Phases change only through the dialog opened by the BTN button, so the text cell
                // itself is not editable.
                grid1.SetCellReadOnly(ixRow, PHS, true);
                // CellChanged casts oTag to WizMethodInfoBase for PHSBTN, so oInfo must be passed
                // here.
                grid1.SetButtonBinding(ixRow, BTN, this, oInfo,
                    ECustomCellModel.CenterImageButton, new string[] { PHSBTN });

                // The row count is advanced after each row, so ixRow always points at a fresh
                // empty row. After the loop that row becomes the first timing row and shares the
                // "Timing Tests" caption.
                ixRow = ++grid1.RowCount;
                bFirst = false;
            }

            // --- Timing Tests ---

            // Start collecting the timing test methods
            grid1.SetBaseStyle(ixRow, 1, EGridBaseStyle.GenericRowHeader);
            // This row is the empty one left after the last pickup row, so the timing section
            // starts right below the pickups.
            grid1.SetCellValue(ixRow, 1, "$Timing Tests");
            grid1[ixRow, 1].HorizontalAlignment = GridHorizontalAlignment.Right;

            // combine them?
            grid1.SetBaseStyle(ixRow, 2, EGridBaseStyle.GenericRowHeader);
            grid1.SetCellValue(ixRow, 2, "Combined");
            // Toggling this checkbox reports "IsTimeTestsCombined", which forces a resync that
            // swaps between one combined row and one row per element.
            grid1.SetCheckBoxBinding(ixRow, 3, this, null, oGrp, "IsTimeTestsCombined");
            // Column 3 of the first timing row holds the Combined checkbox, which is bound to the
            // group rather than to any element.
            grid1.SetCellBackColor(ixRow, 3, BackColor);

            bFirst = true;
            // With combined on, a group of three elements gets one timing row instead of three.
            if (oGrp.IsTimeTestsCombined)
            {
                // In combined mode there is a single timing row for the whole group. It uses the
                // group's CombinedTimedInfo and ignores each element's TimedInfo.
                WizMethodInfoBase oInfo = oGrp.CombinedTimedInfo;

                grid1.SetBaseStyle(ixRow, INP, EGridBaseStyle.LimitedEditable);
                grid1.SetTextBinding(ixRow, LBL, this, null,
                    oInfo, "Label");
                // The test type is fixed text here, not a dropdown, so the user cannot change it
                // on the combined row.
                grid1.SetCellValue(ixRow, TST,
                    F6Shared.Localizer.EnumString(typeof(EProtestGRT),
                    EProtestGRT.Combined));
                // No element is passed because the combined row belongs to the group, not to a
                // single element.
                this.SetupSenseCell(grid1, ixRow, SEN, this, null, oInfo);
                // The combined row's sense input is bound to the group's CombinedTimedInfo, so
                // each element's TimedInfo is left unchanged.
                grid1.SetChoiceListBinding(ixRow, INP, this, null,
                    oInfo, "SenseInput", m_cInputIDs);

                grid1.MakeImageCell(ixRow, TYP, F6ImagesHelper.ContactPotentialImageList, -1);
                grid1.SetBaseStyle(ixRow, 9, EGridBaseStyle.Invisible);

                // button for wired/electronic input picker
                grid1.SetBaseStyle(ixRow, 10, EGridBaseStyle.LimitedEditableSpecial);
                grid1.SetButtonBinding(ixRow, 10, this, oInfo,
                    ECustomCellModel.HrzDoubleLineImageButton, new string[] { SENSBTN });
                this.DisplayWiredInputType(grid1, ixRow, 10, oInfo.SenseType);

                // setup last two columns
                grid1.SetCellValue(ixRow, PHS, oInfo.SelectedFaultPhasesAsString, true);
                grid1.SetCellReadOnly(ixRow, PHS, true);
                grid1.SetButtonBinding(ixRow, BTN, this, oInfo,
                    ECustomCellModel.CenterImageButton, new string[] { PHSBTN });

                // This leaves a fresh empty row, which becomes the group's spacer below.
                ixRow = ++grid1.RowCount;
            }
            else
            {
                foreach (WizElementBase oEle in oGrp.Elements)
                {
                    WizMethodInfoBase oInfo = oEle.TimedInfo;

                    // Later timing rows merge columns 1 to 3 into one blank cell. Only the first
                    // row shows the caption and the Combined checkbox.
                    if (!bFirst)
                    {
                        // Later rows use the line style and background colour across the merged
                        // columns 1 to 3, so the caption cell does not repeat.
                        grid1.SetBaseStyle(ixRow, 1, EGridBaseStyle.GenericLineSpecial);
                        grid1.SetCellBackColor(ixRow, 1, BackColor);
                        grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 1, ixRow, 3));
                    }

                    grid1.SetBaseStyle(ixRow, INP, EGridBaseStyle.LimitedEditable);
                    grid1.SetTextBinding(ixRow, LBL, this, null,
                        oInfo, "Label");

                    // Per-element timing rows offer only AllowedTimingTests, and a change reports
                    // "RawTest" just as the pickup rows do.
                    grid1.SetEnumBindingList(ixRow, TST, this, null,
                        oInfo, "RawTest", F6Shared.Localizer, typeof(EWizardTest), string.Empty,
                        AllowedTimingTests);
                    this.SetupSenseCell(grid1, ixRow, SEN, this, oEle, oInfo);

                    grid1.SetChoiceListBinding(ixRow, INP, this, null,
                        oInfo, "SenseInput", m_cInputIDs);

                    grid1.MakeImageCell(ixRow, TYP, F6ImagesHelper.ContactPotentialImageList, -1);
                    grid1.SetBaseStyle(ixRow, 9, EGridBaseStyle.Invisible);

                    // button for wired/electronic input picker
                    grid1.SetBaseStyle(ixRow, 10, EGridBaseStyle.LimitedEditableSpecial);
                    grid1.SetButtonBinding(ixRow, 10, this, oInfo,
                        ECustomCellModel.HrzDoubleLineImageButton, new string[] { SENSBTN });
                    this.DisplayWiredInputType(grid1, ixRow, 10, oInfo.SenseType);

                    // setup last two columns
                    grid1.SetCellValue(ixRow, PHS, oInfo.SelectedFaultPhasesAsString, true);
                    grid1.SetCellReadOnly(ixRow, PHS, true);
                    grid1.SetButtonBinding(ixRow, BTN, this, oInfo,
                        ECustomCellModel.CenterImageButton, new string[] { PHSBTN });

                    // When the loop ends, ixRow is again the empty row that becomes the spacer.
                    ixRow = ++grid1.RowCount;
                    bFirst = false;
                }
            }

            //End of each section check for overflow text being displayed   
            grid1.SetTextTrimming(System.Drawing.StringTrimming.EllipsisWord, false, GridRangeInfo.Cells(2, PHS,
                                                                                                          grid1.RowCount, PHS));
            //Can be used for empty row padding after group
            grid1.RowHeights[ixRow] = 5;
            // ixRow is the empty row left by the last increment. It becomes a 5 pixel spacer that
            // separates this group from the next.
            grid1.SetBaseStyle(EGridBaseStyle.GenericLineSpecial, GridRangeInfo.Row(ixRow));
            // The spacer stays the grid's last row, so the next group's ++RowCount puts its banner
            // right after it.
            grid1.SetCellBackColor(BackColor, GridRangeInfo.Row(ixRow));
        }

        #endregion


        #region ICellChangeListener Members

        /// <summary>
        /// Called when the user changes something in the sheet.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource,
            string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // This flag is passed to NotifyModelChanged at the end; only changes that alter row
            // layout or unbound text set it.
            bool bNeedResync = false;
            switch (sDataMember)
            {
            case PHSBTN:
                {
                    // The dialog gets the row's method info as oTag, and the using block disposes
                    // it whether or not the user confirms.
                    using (TestPhasesDialog dlg = new TestPhasesDialog((WizMethodInfoBase)oTag))
                    {
                        if (DialogResult.OK != dlg.ShowDialog(this.TopLevelControl))
                            return;
                    }
                }
                // The phase text is written as a plain value rather than bound, so only a full
                // resync shows the new selection. A cancelled dialog returns above without
                // notifying the model.
                bNeedResync = true;
                break;

            case SENSBTN:
                // The popup opens 5 pixels inside the top-left corner of the clicked button cell.
                Rectangle r = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
                // A single menu serves every row, so the Tag is overwritten on each click and only
                // the most recently clicked row receives the menu choice.
                m_oInputTypeMenu.ParentBarItem.Tag = oTag;
                m_oInputTypeMenu.Show(grid1, new Point(5 + r.X, 5 + r.Y));
                // The model does not change until a menu item is picked. InputMenu_Click then
                // updates the cell and notifies, so this path returns without calling
                // NotifyModelChanged.
                return;

            // "IsTimeTestsCombined" comes from the checkbox and "RawTest" from the test dropdowns;
            // both change which rows or cells AddGroup builds.
            case "IsTimeTestsCombined":
            case "RawTest":
                // these changes cause visual changes, so really resync!
                bNeedResync = true;
                break;
            }

            // Other bound edits such as label or sense input change the model without a full
            // resync.
            NotifyModelChanged(bNeedResync);
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Layout the controls in this panel.
        /// </summary>
        private void DoLayout()
        {
            // The grid's bottom edge stays a gap above the footnote label, and that gap equals
            // twice the grid's top offset.
            grid1.Height = lblFootnote.Top - 2 * grid1.Top;
            // The grid is centred horizontally, using the width fixed in InitializeGrid.
            grid1.Left = (Width - grid1.Width) / 2;
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. grid1 and lblFootnote are in
            // Controls, and base.Dispose disposes child controls.
            if (disposing)
            {
                if (components != null) 
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is null until the first ResyncToModel and is then shared by all sense buttons. Its
        /// ParentBarItem.Tag carries the chosen row's method info from CellChanged to
        /// InputMenu_Click.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oInputTypeMenu;
        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.Label lblFootnote;

        /// <summary>
        /// The first group's banner lands on row 2, because ResyncGridToModel sets RowCount to 1
        /// and AddGroup increments it before writing.
        /// </summary>
        private const int s_ixRow1stGrp = 2;

        /// <summary>
        /// These are the member names given to SetButtonBinding and matched in CellChanged. They
        /// must differ from the bound property names "Label", "RawTest", "SenseInput" and
        /// "IsTimeTestsCombined", or clicks would take the wrong branch.
        /// </summary>
        private const string PHSBTN = "PhsBtn";
        private const string SENSBTN = "SensBtn";

        /// <summary>
        /// These column indexes must stay within ColCount (12). Column 9 has no constant because
        /// every row styles it as invisible, and column 10 holds the sense picker button.
        /// </summary>
        private const int RHD = 1;
        private const int ID = 2;
        /// <summary>
        /// AddGroup uses the literal 3 rather than this constant. That column holds the Combined
        /// checkbox on the first timing row and the ID tail on pickup rows.
        /// </summary>
        private const int CMB = 3;
        private const int LBL = 4;
        private const int TST = 5;
        private const int SEN = 6;
        private const int INP = 7;
        /// <summary>
        /// TYP is an image cell on each data row; the sense type header spans it together with
        /// columns 9 and 10.
        /// </summary>
        private const int TYP = 8;
        /// <summary>
        /// PHS is the column that each group's text trimming range covers, from row 2 to the last
        /// row.
        /// </summary>
        private const int PHS = 11;
        private const int BTN = 12;

        /// <summary>
        /// Initialize all the components in this panel.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle65 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle66 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle67 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle68 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle69 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle70 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle71 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle72 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle73 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle74 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle75 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle76 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle78 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle79 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle80 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle81 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();

            grid1 = new Obsaro.UI.Grid.BoundGrid();
            lblFootnote = new System.Windows.Forms.Label();
            
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();

            // GridControl grid1
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCellEditElementOnce;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MakeGridVisualCellCurrentAndForwardClick;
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
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(18, 19);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;

            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;

            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";

            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(12);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$ID";

            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Label";

            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Test";

            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Sense";

            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 7);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Sense Input";
            
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 8);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Sense Type";

            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 11);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle18.StyleInfo.Text = "$Test Phases";

            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle19.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle19.StyleInfo.Text = "$Phase element";

            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 6);
            gridRangeStyle20.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 2, 12);
            gridRangeStyle21.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle22.StyleInfo.Text = "$Pickup Tests";

            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 4, 6);
            gridRangeStyle23.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;

            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 11, 4, 11);
            gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle25.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridRangeStyle25.StyleInfo.Text = "";

            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle26.StyleInfo.Text = "$Timing Tests";

            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle27.StyleInfo.Text = "Combined";

            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle28.StyleInfo.CellType = "CheckBox";
            gridRangeStyle28.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(238, 234, 232));
            gridRangeStyle28.StyleInfo.Text = "1";

            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 4);
            gridRangeStyle29.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle29.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);

            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
            gridRangeStyle30.StyleInfo.BaseStyle = "Invisible";

            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle31.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle31.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle32.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle32.StyleInfo.Text = "$Ground Element";

            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 3, 6, 6);
            gridRangeStyle33.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 11, 6, 12);
            gridRangeStyle34.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle35.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle35.StyleInfo.Text = "$Pickup Tests";

            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 8, 6);
            gridRangeStyle36.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;

            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 11, 8, 11);
            gridRangeStyle38.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle38.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridRangeStyle38.StyleInfo.Text = "";

            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle39.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle39.StyleInfo.Text = "$Timing Tests";

            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            gridRangeStyle40.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle40.StyleInfo.Text = "Combined";

            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 3);
            gridRangeStyle41.StyleInfo.CellType = "CheckBox";
            gridRangeStyle41.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(238, 234, 232));
            gridRangeStyle41.StyleInfo.Text = "1";

            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 4);
            gridRangeStyle42.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);

            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(9);
            gridRangeStyle43.StyleInfo.BaseStyle = "Invisible";

            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle44.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle44.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 2);
            gridRangeStyle45.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle45.StyleInfo.Text = "$Neutral Ground Element";

            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 3, 10, 6);
            gridRangeStyle46.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 11, 10, 12);
            gridRangeStyle47.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle48.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle48.StyleInfo.Text = "$Pickup Tests";

            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 5, 12, 6);
            gridRangeStyle49.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;

            gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 11, 12, 11);
            gridRangeStyle51.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle51.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridRangeStyle51.StyleInfo.Text = "";

            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle52.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle52.StyleInfo.Text = "$Timing Tests";

            gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 2);
            gridRangeStyle53.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle53.StyleInfo.Text = "Combined";

            gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 3);
            gridRangeStyle54.StyleInfo.CellType = "CheckBox";
            gridRangeStyle54.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(238, 234, 232));

            gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 4);
            gridRangeStyle55.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);

            gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(13);
            gridRangeStyle56.StyleInfo.BaseStyle = "Invisible";

            gridRangeStyle57.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle57.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle57.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
            gridRangeStyle58.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle58.StyleInfo.Text = "$Residual Ground Element";

            gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 3, 14, 6);
            gridRangeStyle59.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 11, 14, 12);
            gridRangeStyle60.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
            gridRangeStyle61.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle61.StyleInfo.Text = "$Pickup Tests";

            gridRangeStyle62.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 5, 16, 6);
            gridRangeStyle62.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;

            gridRangeStyle63.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 11, 16, 11);
            gridRangeStyle63.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle63.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridRangeStyle63.StyleInfo.Text = "";

            gridRangeStyle65.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 1);
            gridRangeStyle65.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle65.StyleInfo.Text = "$Timing Tests";

            gridRangeStyle66.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 2);
            gridRangeStyle66.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle66.StyleInfo.Text = "Combined";

            gridRangeStyle67.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 3);
            gridRangeStyle67.StyleInfo.CellType = "CheckBox";
            gridRangeStyle67.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(238, 234, 232));
            gridRangeStyle67.StyleInfo.Text = "1";

            gridRangeStyle68.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 4);
            gridRangeStyle68.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);

            gridRangeStyle69.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(17);
            gridRangeStyle69.StyleInfo.BaseStyle = "Invisible";

            gridRangeStyle70.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(18, 1);
            gridRangeStyle70.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle70.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle71.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(18, 2);
            gridRangeStyle71.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle71.StyleInfo.Text = "$Negative Sequence Ground Element";

            gridRangeStyle72.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 3, 18, 6);
            gridRangeStyle72.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle73.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 11, 18, 12);
            gridRangeStyle73.StyleInfo.BaseStyle = "TableBanner";

            gridRangeStyle74.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(19, 1);
            gridRangeStyle74.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle74.StyleInfo.Text = "$Pickup Tests";

            gridRangeStyle75.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(19, 5, 20, 6);
            gridRangeStyle75.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;

            gridRangeStyle76.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(19, 11, 20, 11);
            gridRangeStyle76.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle76.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridRangeStyle76.StyleInfo.Text = "";

            gridRangeStyle78.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 1);
            gridRangeStyle78.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle78.StyleInfo.Text = "$Timing Tests";

            gridRangeStyle79.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 2);
            gridRangeStyle79.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle79.StyleInfo.Text = "Combined";

            gridRangeStyle80.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 3);
            gridRangeStyle80.StyleInfo.CellType = "CheckBox";
            gridRangeStyle80.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(238, 234, 232));
            gridRangeStyle80.StyleInfo.Text = "1";

            gridRangeStyle81.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 4);
            gridRangeStyle81.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle9,
            gridRangeStyle13,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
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
            gridRangeStyle65,
            gridRangeStyle66,
            gridRangeStyle67,
            gridRangeStyle68,
            gridRangeStyle69,
            gridRangeStyle70,
            gridRangeStyle71,
            gridRangeStyle72,
            gridRangeStyle73,
            gridRangeStyle74,
            gridRangeStyle75,
            gridRangeStyle76,
            gridRangeStyle78,
            gridRangeStyle79,
            gridRangeStyle80,
            gridRangeStyle81});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSheetInUI | (Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleMode | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsWithOneClick)) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeExcel2003));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 20;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 14),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 38),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(13, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(17, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeRowHeaders;
            this.grid1.Size = new System.Drawing.Size(888, 355);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 1;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;

            // lblFootnote
            this.lblFootnote.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblFootnote.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFootnote.ForeColor = System.Drawing.Color.Navy;
            this.lblFootnote.Location = new System.Drawing.Point(15, 390);
            this.lblFootnote.Name = "lblFootnote";
            this.lblFootnote.Size = new System.Drawing.Size(689, 16);
            this.lblFootnote.TabIndex = 7;
            this.lblFootnote.Text = "* $Combine all time tests for group of elements into one test (TFRPLT) or test s" +
    "eparately (TFRPLT, TIMEF or FRRMPT)";

            // OfElementMethodsPanel
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblFootnote);
            this.Controls.Add(this.grid1);
            this.Name = "OfElementMethodsPanel";
            this.Size = new System.Drawing.Size(925, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
