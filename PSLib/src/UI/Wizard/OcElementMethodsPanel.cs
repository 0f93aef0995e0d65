/*
 * Shows and edits the pickup and timing test methods of the overcurrent element groups in one
 * bound grid on a wizard page. Each rebuild clears the grid to its header row and then adds, for
 * every current group that is enabled and has elements, a banner row, one pickup row per element,
 * and either one combined timing row or one timing row per element. User edits come back through
 * CellChanged. The phases button opens a dialog. The sense-type button opens a popup menu whose
 * click handler writes the chosen input type and redraws its icon. Test and combined-flag edits
 * ask for a full rebuild, because they change which rows and choices exist.
 */
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Util;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Panel to edit pickup methods in O/C elements screen
    /// </summary>
    public class OcElementMethodsPanel : WizardInnerPanelBase, ICellChangeListener
    {
        /// <summary>
        /// First row after the header row; it is the top of the text-trimming range set on the
        /// phases column.
        /// </summary>
        private const int s_ixRow1stGrp = 2;
        /// <summary>
        /// Tags given to SetButtonBinding. CellChanged compares sDataMember against them to tell
        /// the two buttons apart from bound properties.
        /// </summary>
        private const string PHSBTN = "PhsBtn";
        private const string SENSBTN = "SensBtn";

        /// <summary>
        /// Column indexes, except RHD, which is also the index of the header row. Row 0 and column
        /// 0 are hidden. TYP+1 holds a checkbox and TYP+2 the sense-type button, so columns 8 to 10
        /// form one Sense Type block.
        /// </summary>
        private const int RHD = 1;
        private const int ID = 2;
        private const int CMB = 3;
        private const int LBL = 4;
        private const int TST = 5;
        private const int SEN = 6;
        private const int INP = 7;
        private const int TYP = 8;
        private const int PHS = 11;
        private const int BTN = 12;

        /// <summary>
        /// Built once in ResyncToModel. Its ParentBarItem.Tag carries the method info of the row
        /// whose button opened it, from CellChanged to InputMenu_Click.
        /// </summary>
        private PopupMenu m_oInputTypeMenu = null;

        private System.ComponentModel.IContainer components = null;
        private BoundGrid grid1;
        private Label lblFootnote;

        /// <summary>
        /// constructor
        /// </summary>
        public OcElementMethodsPanel()
            : base()
        {
            // Must run first, because it creates grid1 and lblFootnote, which the following
            // initializers use.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            InitializeInputIDs();
        }

        /// <summary>
        /// Layout
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            // Recomputes the grid size and position on every layout pass, so the grid follows
            // panel resizes.
            DoLayout();
        }

        /// <summary>
        /// Input Menu
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        protected void InputMenu_Click(object oSender, System.EventArgs e)
        {
            // The current cell is taken as the sense-type button cell whose icon must be redrawn.
            GridCurrentCell oActCell = grid1.CurrentCell;
            // The method info stored on the parent item when the menu was shown.
            WizMethodInfoBase oElt = (WizMethodInfoBase)m_oInputTypeMenu.ParentBarItem.Tag;
            // Each menu item's Tag holds its EWiredInput value.
            oElt.SenseType = (EWiredInput)((BarItem)oSender).Tag;

            DisplayWiredInputType(grid1, oActCell.RowIndex, oActCell.ColIndex, oElt.SenseType);

            // Only one cell's icon changes, so no full rebuild is requested.
            NotifyModelChanged(false);
        }

        #region Grid Initialization
        /// <summary>
        /// Initialize grid
        /// </summary>
        private void InitializeGrid()
        {
            // Batches the changes below until EndUpdate, which must follow so the grid repaints.
            grid1.BeginUpdate();

            //Hide frozen row and col
            grid1.HideRows[0] = grid1.HideCols[0] = true;

            //Logo widths
            grid1.ColWidths[3] = grid1.ColWidths[BTN] = grid1.ColWidths[TYP] = grid1.ColWidths[TYP + 2] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            // Leaves only the header row; the designer's sample rows are dropped here and again on
            // every rebuild.
            grid1.RowCount = 1;

            //Frozen rows and cols
            grid1.Rows.FrozenCount = 1;

            //Unshaded row
            grid1.SetCellBackColor(RHD, RHD, BackColor);

            // Overrides the false value set in InitializeComponent.
            grid1.UseNewLayoutApproach = true;

            grid1.EndUpdate();

            //Location
            grid1.Location = new Point(20, 20);
            // Runs after EndUpdate so ExactWidth reflects the column widths set above; 30 pixels
            // are added as margin.
            grid1.Width = grid1.ExactWidth + 30;
        }

        /// <summary>
        /// Initialize all literals.
        /// </summary>
        private void InitializeLiterals()
        {
            //---- Column literals
            grid1.SetCellValue(RHD, TYP, Obsaro.F6.LocalizedStrings.SR.WiredInputs_InputType);
        }
        #endregion Grid Initialization

        /// <summary>
        /// update this control's view
        /// </summary>
        protected override void ResyncToModel()
        {
            //Init input menu
            if (null == m_oInputTypeMenu)
            {
                // Created lazily and only once, so later rebuilds reuse the same menu and do not
                // attach InputMenu_Click again.
                m_oInputTypeMenu = F6MenuHelper.BuildSenseInputTypePopupMenu(InputMenu_Click);
            }

            ResyncSingleGridToModel(grid1);
        }

        /// <summary>
        /// Resync grid data
        /// </summary>
        /// <param name="oGrid"></param>
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            //Clear existing grid contents
            int ixRow = RHD;
            // Truncates to the header row (RHD = 1) before rows are appended again, so repeated
            // rebuilds do not stack up rows.
            grid1.RowCount = ixRow;

            //Clear coverage
            grid1.ResetCoveredRanges();

            // Resetting removed every span, so the three header spans are restored: ID over
            // columns 2–3, Sense Type over 8–10, Test Phases over 11–12.
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 2, ixRow, 3));
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, TYP, ixRow, TYP + 2));
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, PHS, ixRow, BTN));

            //Iterate over valid groups
            foreach (EWizGroup eGrp in WizardModel.OverCurrentGroups)
            {
                // Groups that are disabled or have no elements get no rows at all.
                WizOcGroup grp = Model.OcGroups[eGrp];
                if (grp.Enabled && 0 < grp.Elements.Count)
                {
                    AddGroup(grp);
                }
            }
        }

        /// <summary>
        /// Add group to grid
        /// </summary>
        /// <param name="oGrp"></param>
        private void AddGroup(WizGroupBase oGrp)
        {
            // Row count, spans and the cell indexer are used through the GridControl type.
            GridControl g = (GridControl)grid1;

            //Group Name
            int ix = ++g.RowCount;
            // Banner row for the group; column 1 gets the panel color so it blends with the
            // background.
            grid1.SetCellBackColor(ix, RHD, BackColor);
            grid1.SetBaseStyle(ix, ID, EGridBaseStyle.PhaseElsColMainHeader);
            // The group name spans columns 2 through 12.
            g.CoveredRanges.Add(GridRangeInfo.Cells(ix, 2, ix, BTN));
            grid1.SetCellValue(ix, 2, "$" + oGrp.Group.ToString() + " Elements");

            //Style the row
            ix = ++g.RowCount;
            // The Pickup Tests heading goes on the first element's row, because the loop below
            // reuses ix before adding a new row.
            grid1.SetBaseStyle(ix, RHD, EGridBaseStyle.NameCell);
            grid1.SetCellValue(ix, RHD, "$Pickup Tests");
            g[ix, RHD].HorizontalAlignment = GridHorizontalAlignment.Center;

            // Tracks whether the current element is the first one, which keeps the heading cell.
            bool bFirst = true;
            foreach (WizOcElement oElt in oGrp.Elements)
            {
                //--- Create Method Info object
                WizMethodInfoBase oElt1 = oElt.PickupInfo;

                //If this is not the first
                if (!bFirst)
                {
                    // Later rows blank column 1 with the panel color, so only the first row shows
                    // the heading.
                    grid1.SetCellBackColor(ix, RHD, BackColor);
                }
                // In pickup rows the element ID covers the ID and Combined columns.
                g.CoveredRanges.Add(GridRangeInfo.Cells(ix, ID, ix, CMB));

                //Set phase element id
                grid1.SetCellValue(ix, ID, oElt.ElementID);
                // The ID is display-only.
                grid1.SetCellReadOnly(ix, ID, true);

                //Set element label
                grid1.SetTextBinding(ix, LBL, this, null, oElt1, "Label");
                
                //Iterate over over protests
                grid1.SetEnumBindingList(ix, TST, this, null, oElt1, "RawTest", F6.F6Shared.Localizer, typeof(EWizardTest), string.Empty, WizOcMethodInfo.AllowedPickupTests);

                //Sense level
                SetupSenseCell(grid1, ix, SEN, this, oElt, oElt1);

                //input ID
                grid1.SetBaseStyle(ix, INP, EGridBaseStyle.AutoComplete);
                // Input choices come from m_cInputIDs, with autocomplete styling.
                grid1.SetChoiceListBinding(ix, INP, this, null, oElt1, "SenseInput", m_cInputIDs);

                //Sense Type
                grid1.MakeImageCell(ix, TYP, F6ImagesHelper.ContactPotentialImageList);
                // The sense block is an image cell at TYP, a checkbox at TYP+1 and a configure
                // button at TYP+2.
                grid1.SetBaseStyle(ix, TYP + 1, EGridBaseStyle.Checkbox);
                grid1.SetBaseStyle(ix, TYP + 2, EGridBaseStyle.ConfigureBtn);

                // A click on the button reaches CellChanged with SENSBTN and this row's method
                // info as the tag.
                grid1.SetButtonBinding(ix, TYP + 2, this, oElt1, ECustomCellModel.SelectSenseInputItemButton, SENSBTN);
                // Draws the current sense type into the same cell that InputMenu_Click later
                // redraws.
                DisplayWiredInputType(grid1, ix, TYP + 2, oElt1.SenseType);
                
                //Phases used column
                grid1.SetCellValue(ix, PHS, oElt1.SelectedFaultPhasesAsString, true);
                // Phases are edited only through the dialog opened by the BTN button, never typed.
                grid1.SetCellReadOnly(ix, PHS, true);
                grid1.SetButtonBinding(ix, BTN, this, oElt1, ECustomCellModel.SelectFaultPhasesButton, PHSBTN);

                // A new row is added after each element, so once the loop ends ix points at an
                // empty row. Example: starting from RowCount 1 with two elements, the banner is
                // row 2, pickups are rows 3 and 4, and row 5 is left for timing.
                ix = ++g.RowCount;
                bFirst = false;
            }

            ///--- Add timed tests section

            grid1.SetBaseStyle(ix, 1, EGridBaseStyle.NameCell);
            // The Timing Tests heading shares a row with the first timing entry.
            grid1.SetCellValue(ix, 1, "$Timing Tests");
            g[ix, 1].HorizontalAlignment = GridHorizontalAlignment.Center;

            grid1.SetBaseStyle(ix, 2, EGridBaseStyle.NameCell);
            grid1.SetCellValue(ix, 2, "Combined");
            // Toggling this flag reaches CellChanged as IsTimeTestsCombined, which forces a
            // rebuild that switches between the two branches below.
            grid1.SetCheckBoxBinding(ix, CMB, this, null, oGrp, "IsTimeTestsCombined");
            grid1.SetCellBackColor(ix, CMB, BackColor);

            //Check for combined time tests
            bFirst = true;
            // Combined mode gives the group a single row bound to CombinedTimedInfo. Its test
            // column is fixed localized text rather than a choice list.
            if (oGrp.IsTimeTestsCombined)
            {
                //Create Method Info object
                WizMethodInfoBase oElt1 = oGrp.CombinedTimedInfo;

                //Style the row
                grid1.SetBaseStyle(ix, INP, EGridBaseStyle.AutoComplete);

                //Label
                grid1.SetTextBinding(ix, LBL, this, null, oElt1, "Label");

                //Protest
                grid1.SetCellValue(ix, TST, ((EnumLocalizer)F6.F6Shared.Localizer).EnumString(typeof(EProtestGRT), EProtestGRT.Combined));

                //Sense level
                SetupSenseCell(grid1, ix, SEN, this, null, oElt1);

                //input ID
                grid1.SetChoiceListBinding(ix, INP, this, null, oElt1, "SenseInput", m_cInputIDs);

                //Sense Type
                grid1.MakeImageCell(ix, TYP, F6ImagesHelper.ContactPotentialImageList);
                grid1.SetBaseStyle(ix, TYP + 1, EGridBaseStyle.Checkbox);
                grid1.SetBaseStyle(ix, TYP + 2, EGridBaseStyle.ConfigureBtn);

                grid1.SetButtonBinding(ix, TYP + 2, this, oElt1, ECustomCellModel.SelectSenseInputItemButton, SENSBTN);
                DisplayWiredInputType(grid1, ix, TYP + 2, oElt1.SenseType);

                //Phases used column
                grid1.SetCellValue(ix, PHS, oElt1.SelectedFaultPhasesAsString, true);
                grid1.SetCellReadOnly(ix, PHS, true);
                grid1.SetButtonBinding(ix, BTN, this, oElt1, ECustomCellModel.SelectFaultPhasesButton, PHSBTN);

                // The extra row added here becomes the bottom spacer.
                ix = ++g.RowCount;
            }
            else
            {
                // Separate mode gives each element a row bound to its TimedInfo, with choices
                // limited to AllowedTimingTests.
                foreach (WizOcElement oElt in oGrp.Elements)
                {
                    //Create Method Info object
                    WizMethodInfoBase oElt1 = oElt.TimedInfo;

                    //If this is not the first
                    if (!bFirst)
                    {
                        // Non-first timing rows cover columns 1–3, so the heading and the Combined
                        // checkbox appear only once.
                        grid1.SetBaseStyle(ix, 1, EGridBaseStyle.PhaseElsCellGroupBottom);
                        grid1.SetCellBackColor(ix, 1, BackColor);
                        g.CoveredRanges.Add(GridRangeInfo.Cells(ix, 1, ix, 3));
                    }

                    //Style the row
                    grid1.SetBaseStyle(ix, INP, EGridBaseStyle.AutoComplete);

                    //Label
                    grid1.SetTextBinding(ix, LBL, this, null, oElt1, "Label");

                    //Iterate over over protests
                    grid1.SetEnumBindingList(ix, TST, this, null, oElt1, "RawTest", F6.F6Shared.Localizer, typeof(EWizardTest), string.Empty, WizOcMethodInfo.AllowedTimingTests);

                    //Sense level
                    SetupSenseCell(grid1, ix, SEN, this, oElt, oElt1);

                    //input ID
                    grid1.SetChoiceListBinding(ix, INP, this, null, oElt1, "SenseInput", m_cInputIDs);

                    //Sense Type
                    grid1.MakeImageCell(ix, TYP, F6ImagesHelper.ContactPotentialImageList);
                    grid1.SetBaseStyle(ix, TYP + 1, EGridBaseStyle.Checkbox);
                    grid1.SetBaseStyle(ix, TYP + 2, EGridBaseStyle.ConfigureBtn);
                    grid1.SetButtonBinding(ix, TYP + 2, this, oElt1, ECustomCellModel.SelectSenseInputItemButton, SENSBTN);
                    DisplayWiredInputType(grid1, ix, TYP + 2, oElt1.SenseType);

                    //Phases used column
                    grid1.SetCellValue(ix, PHS, oElt1.SelectedFaultPhasesAsString, true);
                    grid1.SetCellReadOnly(ix, PHS, true);
                    grid1.SetButtonBinding(ix, BTN, this, oElt1, ECustomCellModel.SelectFaultPhasesButton, PHSBTN);

                    // As in the pickup loop, the final increment leaves an empty row, used as the
                    // spacer.
                    ix = ++g.RowCount;
                    bFirst = false;
                } 
            }

            //Set text trimming
            grid1.SetTextTrimming(StringTrimming.EllipsisWord, false, GridRangeInfo.Cells(s_ixRow1stGrp, PHS, g.RowCount, PHS));

            //Bottom row
            g.RowHeights[ix] = 5;
            // The leftover empty row becomes a 5-pixel group separator in the panel color.
            grid1.SetBaseStyle(EGridBaseStyle.PhaseElsCellGroupBottom, GridRangeInfo.Row(ix));
            grid1.SetCellBackColor(BackColor, GridRangeInfo.Row(ix));
        }

        /// <summary>
        /// Edit event on the cell - catches changes passed from the grid
        /// </summary>
        /// <param name="ixRow">Row of the cell that changed.</param>
        /// <param name="ixCol">Column of the cell that changed.</param>
        /// <param name="oSrcGrid">bound grid that changed</param>
        /// <param name="oDataSource">object owning the data member that changed</param>
        /// <param name="sDataMember">data member that changed</param>
        /// <param name="oTag">custom object associated with the cell that changed.</param>
        /// <param name="oNewValue">New cell value.</param>
        /// <param name="oOldValue">Previous cell value.</param>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Edits not matched below still notify the model, only without a rebuild.
            bool bResyncRequired = false;

            switch (sDataMember)
            {
                case PHSBTN:
                    // The dialog is disposed on both paths. A cancel returns early, so nothing is
                    // reported.
                    using (TestPhasesDialog oDlg = new TestPhasesDialog((WizMethodInfoBase)oTag))
                    {
                        if (DialogResult.OK != oDlg.ShowDialog(TopLevelControl))
                        {
                            return;
                        }
                    }
                    // A rebuild refreshes the phases text shown in the PHS column.
                    bResyncRequired = true;
                    break;
                case SENSBTN:
                    // The button cell's rectangle positions the popup 5 pixels inside its top-left
                    // corner.
                    System.Drawing.Rectangle rct = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
                    // Lets InputMenu_Click find the method info to update.
                    m_oInputTypeMenu.ParentBarItem.Tag = oTag;
                    m_oInputTypeMenu.Show(grid1, new System.Drawing.Point(5 + rct.X, 5 + rct.Y));
                    // Returns without notifying; the change is reported when a menu item is
                    // clicked.
                    return;
                // Changing the test or the combined flag changes the rows or their choices, so the
                // grid is rebuilt.
                case "IsTimeTestsCombined":
                case "RawTest":
                    bResyncRequired = true;
                    break;
            }
            
            //Notify parent that the model has changed
            NotifyModelChanged(bResyncRequired);
        }

        /// <summary>
        /// Size and center the grid within the panel
        /// </summary>
        private void DoLayout()
        {
            //Resize controls to match parent panel height (footnote is anchored bottom left)
            grid1.Height = lblFootnote.Top - 2 * grid1.Top;
            // Centers the grid horizontally using integer division; for example, a 925-pixel panel
            // and an 888-pixel grid give Left = 18.
            grid1.Left = (Width - grid1.Width) / 2;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, and the base class
            // cleanup always runs.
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
            GridRangeStyle gridRangeStyle45 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle46 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle47 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle48 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle49 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle50 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle51 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle52 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle53 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle54 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle55 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle56 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle57 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle58 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle59 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle60 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle61 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle62 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle63 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle64 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle65 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle66 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle67 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle68 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle69 = new GridRangeStyle();
            this.grid1 = new BoundGrid();
            this.lblFootnote = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = (GridCellActivateAction)10;
            this.grid1.ClickedOnDisabledCellBehavior = (GridClickedOnDisabledCellBehavior)2;
            this.grid1.ColCount = 12;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
                new GridColWidth(0, 5),
                new GridColWidth(1, 95),
                new GridColWidth(2, 62),
                new GridColWidth(3, 30),
                new GridColWidth(4, 77),
                new GridColWidth(5, 97),
                new GridColWidth(6, 98),
                new GridColWidth(7, 73),
                new GridColWidth(8, 22),
                new GridColWidth(9, 85),
                new GridColWidth(10, 22),
                new GridColWidth(11, 179),
                new GridColWidth(12, 28)});
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
                GridRangeInfo.Cells(6, 2, 6, 12),
                GridRangeInfo.Cells(2, 2, 2, 12),
                GridRangeInfo.Cells(10, 2, 10, 12),
                GridRangeInfo.Cells(14, 2, 14, 12),
                GridRangeInfo.Cells(18, 2, 18, 12),
                GridRangeInfo.Cells(1, 11, 1, 12),
                GridRangeInfo.Cells(1, 2, 1, 3),
                GridRangeInfo.Cells(3, 2, 3, 3),
                GridRangeInfo.Cells(1, 8, 1, 10)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new Point(18, 19);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = Color.FromArgb(255, 240, 225);
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle1.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridRangeStyle2.Range = GridRangeInfo.Col(10);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.Range = GridRangeInfo.Col(12);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.StyleInfo.Interior = new BrushInfo(Color.FromArgb(255, 240, 225));
            gridRangeStyle4.Range = GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.StyleInfo.Interior = new BrushInfo(Color.FromArgb(255, 240, 225));
            gridRangeStyle5.Range = GridRangeInfo.Cell(1, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$ID";
            gridRangeStyle6.Range = GridRangeInfo.Cell(1, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Label";
            gridRangeStyle7.Range = GridRangeInfo.Cell(1, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Test";
            gridRangeStyle8.Range = GridRangeInfo.Cell(1, 6);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Sense";
            gridRangeStyle9.Range = GridRangeInfo.Cell(1, 7);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Sense Input";
            gridRangeStyle10.Range = GridRangeInfo.Cell(1, 8);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Sense Type";
            gridRangeStyle11.Range = GridRangeInfo.Cell(1, 11);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Test Phases";
            gridRangeStyle12.Range = GridRangeInfo.Cell(2, 2);
            gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle12.StyleInfo.Text = "$Phase element";
            gridRangeStyle13.Range = GridRangeInfo.Cells(2, 3, 2, 6);
            gridRangeStyle13.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle14.Range = GridRangeInfo.Cells(2, 11, 2, 12);
            gridRangeStyle14.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle15.Range = GridRangeInfo.Cell(3, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle15.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle16.Range = GridRangeInfo.Cells(3, 5, 4, 6);
            gridRangeStyle16.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridRangeStyle17.Range = GridRangeInfo.Cells(3, 11, 4, 11);
            gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle17.StyleInfo.Interior = new BrushInfo((GradientStyle)4, Color.FromArgb(203, 199, 184), Color.FromArgb(238, 234, 216));
            gridRangeStyle17.StyleInfo.Text = "";
            gridRangeStyle18.Range = GridRangeInfo.Cell(4, 1);
            gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle18.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle19.Range = GridRangeInfo.Cell(4, 2);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle19.StyleInfo.Text = "Combined";
            gridRangeStyle20.Range = GridRangeInfo.Cell(4, 3);
            gridRangeStyle20.StyleInfo.CellType = "CheckBox";
            gridRangeStyle20.StyleInfo.Interior = new BrushInfo(Color.FromArgb(238, 234, 232));
            gridRangeStyle20.StyleInfo.Text = "1";
            gridRangeStyle21.Range = GridRangeInfo.Cell(4, 4);
            gridRangeStyle21.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridRangeStyle21.StyleInfo.Interior = new BrushInfo(SystemColors.Window);
            gridRangeStyle22.Range = GridRangeInfo.Row(5);
            gridRangeStyle22.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle23.Range = GridRangeInfo.Cell(6, 1);
            gridRangeStyle23.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle23.StyleInfo.Interior = new BrushInfo(Color.FromArgb(255, 240, 225));
            gridRangeStyle24.Range = GridRangeInfo.Cell(6, 2);
            gridRangeStyle24.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle24.StyleInfo.Text = "$Ground Element";
            gridRangeStyle25.Range = GridRangeInfo.Cells(6, 3, 6, 6);
            gridRangeStyle25.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle26.Range = GridRangeInfo.Cells(6, 11, 6, 12);
            gridRangeStyle26.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle27.Range = GridRangeInfo.Cell(7, 1);
            gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle27.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle28.Range = GridRangeInfo.Cells(7, 5, 8, 6);
            gridRangeStyle28.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridRangeStyle29.Range = GridRangeInfo.Cells(7, 11, 8, 11);
            gridRangeStyle29.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle29.StyleInfo.Interior = new BrushInfo((GradientStyle)4, Color.FromArgb(203, 199, 184), Color.FromArgb(238, 234, 216));
            gridRangeStyle29.StyleInfo.Text = "";
            gridRangeStyle30.Range = GridRangeInfo.Cell(8, 1);
            gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle30.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle31.Range = GridRangeInfo.Cell(8, 2);
            gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle31.StyleInfo.Text = "Combined";
            gridRangeStyle32.Range = GridRangeInfo.Cell(8, 3);
            gridRangeStyle32.StyleInfo.CellType = "CheckBox";
            gridRangeStyle32.StyleInfo.Interior = new BrushInfo(Color.FromArgb(238, 234, 232));
            gridRangeStyle32.StyleInfo.Text = "1";
            gridRangeStyle33.Range = GridRangeInfo.Cell(8, 4);
            gridRangeStyle33.StyleInfo.Interior = new BrushInfo(SystemColors.Window);
            gridRangeStyle34.Range = GridRangeInfo.Row(9);
            gridRangeStyle34.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle35.Range = GridRangeInfo.Cell(10, 1);
            gridRangeStyle35.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle35.StyleInfo.Interior = new BrushInfo(Color.FromArgb(255, 240, 225));
            gridRangeStyle36.Range = GridRangeInfo.Cell(10, 2);
            gridRangeStyle36.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle36.StyleInfo.Text = "$Neutral Ground Element";
            gridRangeStyle37.Range = GridRangeInfo.Cells(10, 3, 10, 6);
            gridRangeStyle37.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle38.Range = GridRangeInfo.Cells(10, 11, 10, 12);
            gridRangeStyle38.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle39.Range = GridRangeInfo.Cell(11, 1);
            gridRangeStyle39.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle39.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle40.Range = GridRangeInfo.Cells(11, 5, 12, 6);
            gridRangeStyle40.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridRangeStyle41.Range = GridRangeInfo.Cells(11, 11, 12, 11);
            gridRangeStyle41.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle41.StyleInfo.Interior = new BrushInfo((GradientStyle)4, Color.FromArgb(203, 199, 184), Color.FromArgb(238, 234, 216));
            gridRangeStyle41.StyleInfo.Text = "";
            gridRangeStyle42.Range = GridRangeInfo.Cell(12, 1);
            gridRangeStyle42.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle42.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle43.Range = GridRangeInfo.Cell(12, 2);
            gridRangeStyle43.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle43.StyleInfo.Text = "Combined";
            gridRangeStyle44.Range = GridRangeInfo.Cell(12, 3);
            gridRangeStyle44.StyleInfo.CellType = "CheckBox";
            gridRangeStyle44.StyleInfo.Interior = new BrushInfo(Color.FromArgb(238, 234, 232));
            gridRangeStyle45.Range = GridRangeInfo.Cell(12, 4);
            gridRangeStyle45.StyleInfo.Interior = new BrushInfo(SystemColors.Window);
            gridRangeStyle46.Range = GridRangeInfo.Row(13);
            gridRangeStyle46.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle47.Range = GridRangeInfo.Cell(14, 1);
            gridRangeStyle47.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle47.StyleInfo.Interior = new BrushInfo(Color.FromArgb(255, 240, 225));
            gridRangeStyle48.Range = GridRangeInfo.Cell(14, 2);
            gridRangeStyle48.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle48.StyleInfo.Text = "$Residual Ground Element";
            gridRangeStyle49.Range = GridRangeInfo.Cells(14, 3, 14, 6);
            gridRangeStyle49.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle50.Range = GridRangeInfo.Cells(14, 11, 14, 12);
            gridRangeStyle50.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle51.Range = GridRangeInfo.Cell(15, 1);
            gridRangeStyle51.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle51.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle52.Range = GridRangeInfo.Cells(15, 5, 16, 6);
            gridRangeStyle52.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridRangeStyle53.Range = GridRangeInfo.Cells(15, 11, 16, 11);
            gridRangeStyle53.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle53.StyleInfo.Interior = new BrushInfo((GradientStyle)4, Color.FromArgb(203, 199, 184), Color.FromArgb(238, 234, 216));
            gridRangeStyle53.StyleInfo.Text = "";
            gridRangeStyle54.Range = GridRangeInfo.Cell(16, 1);
            gridRangeStyle54.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle54.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle55.Range = GridRangeInfo.Cell(16, 2);
            gridRangeStyle55.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle55.StyleInfo.Text = "Combined";
            gridRangeStyle56.Range = GridRangeInfo.Cell(16, 3);
            gridRangeStyle56.StyleInfo.CellType = "CheckBox";
            gridRangeStyle56.StyleInfo.Interior = new BrushInfo(Color.FromArgb(238, 234, 232));
            gridRangeStyle56.StyleInfo.Text = "1";
            gridRangeStyle57.Range = GridRangeInfo.Cell(16, 4);
            gridRangeStyle57.StyleInfo.Interior = new BrushInfo(SystemColors.Window);
            gridRangeStyle58.Range = GridRangeInfo.Row(17);
            gridRangeStyle58.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle59.Range = GridRangeInfo.Cell(18, 1);
            gridRangeStyle59.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle59.StyleInfo.Interior = new BrushInfo(Color.FromArgb(255, 240, 225));
            gridRangeStyle60.Range = GridRangeInfo.Cell(18, 2);
            gridRangeStyle60.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle60.StyleInfo.Text = "$Negative Sequence Ground Element";
            gridRangeStyle61.Range = GridRangeInfo.Cells(18, 3, 18, 6);
            gridRangeStyle61.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle62.Range = GridRangeInfo.Cells(18, 11, 18, 12);
            gridRangeStyle62.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle63.Range = GridRangeInfo.Cell(19, 1);
            gridRangeStyle63.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle63.StyleInfo.Text = "$Pickup Tests";
            gridRangeStyle64.Range = GridRangeInfo.Cells(19, 5, 20, 6);
            gridRangeStyle64.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridRangeStyle65.Range = GridRangeInfo.Cells(19, 11, 20, 11);
            gridRangeStyle65.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle65.StyleInfo.Interior = new BrushInfo((GradientStyle)4, Color.FromArgb(203, 199, 184), Color.FromArgb(238, 234, 216));
            gridRangeStyle65.StyleInfo.Text = "";
            gridRangeStyle66.Range = GridRangeInfo.Cell(20, 1);
            gridRangeStyle66.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle66.StyleInfo.Text = "$Timing Tests";
            gridRangeStyle67.Range = GridRangeInfo.Cell(20, 2);
            gridRangeStyle67.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle67.StyleInfo.Text = "Combined";
            gridRangeStyle68.Range = GridRangeInfo.Cell(20, 3);
            gridRangeStyle68.StyleInfo.CellType = "CheckBox";
            gridRangeStyle68.StyleInfo.Interior = new BrushInfo(Color.FromArgb(238, 234, 232));
            gridRangeStyle68.StyleInfo.Text = "1";
            gridRangeStyle69.Range = GridRangeInfo.Cell(20, 4);
            gridRangeStyle69.StyleInfo.Interior = new BrushInfo(SystemColors.Window);
            this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
                gridRangeStyle1, gridRangeStyle2, gridRangeStyle3, gridRangeStyle4, gridRangeStyle5,
                gridRangeStyle6, gridRangeStyle7, gridRangeStyle8, gridRangeStyle9, gridRangeStyle10,
                gridRangeStyle11, gridRangeStyle12, gridRangeStyle13, gridRangeStyle14, gridRangeStyle15,
                gridRangeStyle16, gridRangeStyle17, gridRangeStyle18, gridRangeStyle19, gridRangeStyle20,
                gridRangeStyle21, gridRangeStyle22, gridRangeStyle23, gridRangeStyle24, gridRangeStyle25,
                gridRangeStyle26, gridRangeStyle27, gridRangeStyle28, gridRangeStyle29, gridRangeStyle30,
                gridRangeStyle31, gridRangeStyle32, gridRangeStyle33, gridRangeStyle34, gridRangeStyle35,
                gridRangeStyle36, gridRangeStyle37, gridRangeStyle38, gridRangeStyle39, gridRangeStyle40,
                gridRangeStyle41, gridRangeStyle42, gridRangeStyle43, gridRangeStyle44, gridRangeStyle45,
                gridRangeStyle46, gridRangeStyle47, gridRangeStyle48, gridRangeStyle49, gridRangeStyle50,
                gridRangeStyle51, gridRangeStyle52, gridRangeStyle53, gridRangeStyle54, gridRangeStyle55,
                gridRangeStyle56, gridRangeStyle57, gridRangeStyle58, gridRangeStyle59, gridRangeStyle60,
                gridRangeStyle61, gridRangeStyle62, gridRangeStyle63, gridRangeStyle64, gridRangeStyle65,
                gridRangeStyle66, gridRangeStyle67, gridRangeStyle68, gridRangeStyle69});
            this.grid1.ResizeColsBehavior = (GridResizeCellsBehavior)118;
            this.grid1.RightToLeft = RightToLeft.No;
            this.grid1.RowCount = 20;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
                new GridRowHeight(0, 14),
                new GridRowHeight(1, 38),
                new GridRowHeight(5, 5),
                new GridRowHeight(9, 5),
                new GridRowHeight(13, 5),
                new GridRowHeight(17, 5)});
            this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new Size(888, 355);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 1;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // lblFootnote
            // 
            this.lblFootnote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblFootnote.AutoSize = true;
            this.lblFootnote.Font = new Font("Tahoma", 9.267326F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFootnote.ForeColor = Color.Navy;
            this.lblFootnote.Location = new Point(15, 390);
            this.lblFootnote.Name = "lblFootnote";
            this.lblFootnote.Size = new Size(634, 16);
            this.lblFootnote.TabIndex = 7;
            this.lblFootnote.Text = "* $Combine all time tests for group of elements into one test (TOCPLT) or test separately (TOCPLT or TIMEI)";
            // 
            // OcElementMethodsPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.lblFootnote);
            this.Controls.Add(this.grid1);
            this.Name = "OcElementMethodsPanel";
            this.Size = new Size(925, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
