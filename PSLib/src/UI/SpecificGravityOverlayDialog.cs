/*
 * Lets a user view and edit the specific gravity readings and low-water flags of a station battery
 * test, along with the electrolyte temperature and a sample-by-six switch. ResyncGridToModel lays
 * the measurements out in grid1 as six four-column blocks. They fill top to bottom, then left to
 * right, and each reading and checkbox is bound straight to its BatteryResult. gridT floats over
 * grid1's banner row and binds the temperature, its unit and the IsSampleSix flag. Every bound
 * edit calls back into CellChanged, which marks IsModelChanged and rebuilds grid1 when sampling is
 * toggled. The navigation handler reroutes forward and backward moves so the cursor walks down
 * reading columns and across blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Infrastructure;
using CysaRo;
using Obsaro.Preferences;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Implements ICellChangeListener because it passes itself as the listener to every binding it
    /// creates.
    /// </summary>
    public class SpecificGravityOverlayDialog : System.Windows.Forms.Form, ICellChangeListener
    {
        /// <summary>
        /// Set to true by CellChanged on any bound edit; nothing in this class sets it back to
        /// false, so callers can read it after the dialog closes.
        /// </summary>
        public bool IsModelChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Bound to the gridT checkbox and read by ResyncGridToModel, the deactivation handler and
        /// the navigation handler; starts false, so the grid first opens with every reading
        /// enabled.
        /// </summary>
        public bool IsSampleSix
        {
            get;
            set;
        }

        /// <summary>
        /// Both arguments are kept for the dialog's lifetime: the test supplies the results list
        /// and temperature, and the dispatcher supplies the measurement count.
        /// </summary>
        public SpecificGravityOverlayDialog(PSDispatcher oDispatcher, StationBatteryTest oSBTest)
        {
            m_oSBTest = oSBTest;
            m_oDispatcher = oDispatcher;

            InitializeComponent();
            this.InitializeLiterals();
            this.InitializeGrid();
            // InitializeGrid must run first so the header rows and frozen count exist before rows
            // are added.
            this.ResyncGridToModel();
            // The 20-pixel margin matches grid1's 10,10 location inside the panel.
            this.grid1.FitExactWithinSize(new Size(this.pnlCenter.Width - 20, this.pnlCenter.Height - 20));

            // The handlers are attached only after the first rebuild, so building the grid does
            // not trigger highlighting or rerouting.
            this.grid1.CurrentCellDeactivated += new GridCurrentCellDeactivatedEventHandler(this.grid1_CurrentCellDeactivated);
            this.grid1.QueryNextCurrentCellPosition += new GridQueryNextCurrentCellPositionEventHandler(this.grid1_QueryNextCurrentCellPosition);
        }

        /// <summary>
        /// Runs as the cursor leaves a cell; in sample mode it paints the cell just left.
        /// </summary>
        private void grid1_CurrentCellDeactivated(object sender, GridCurrentCellDeactivatedEventArgs e)
        {
            // In sample mode, every non-checkbox cell the cursor leaves gets the sample highlight.
            if (this.IsSampleSix && this.grid1[e.RowIndex, e.ColIndex].CellType != "CheckBox")
            {
                this.grid1.SetCellBackColor(e.RowIndex, e.ColIndex, SAMPLE6_HIGHTLIGHT);
            }
        }

        private void grid1_QueryNextCurrentCellPosition(object sender, GridQueryNextCurrentCellPositionEventArgs e)
        {
            if (e.Direction == GridDirectionType.Forward)
            {
                if (e.RowIndex <= grid1.RowCount)
                {
                    // Sampled cells are six measurements apart, and measurements run down each
                    // block, so six rows down is the next sampled cell in the same block.
                    e.RowIndex += (this.IsSampleSix)
                                    ? (e.RowIndex == s_ixRow1stItem && (e.ColIndex == 2 || e.RowIndex == s_ixRow1stItem))
                                        ? 5
                                        : 6
                                    : 1;

                    // A column whose remainder by four is 3 moves back one, and any other moves
                    // back two; column 7 becomes 6 and column 4 becomes 2, both reading columns.
                    e.ColIndex -= e.ColIndex % GTR == 3 ? 1 : 2;

                    // Past the last row, carry the overflow into the next block. With 12 rows,
                    // cell 6 at row 8 steps to 14, giving row 3 + 14 - 12 - 1 = 4 in the next
                    // block, which is cell 12.
                    if (e.RowIndex > grid1.RowCount)
                    {
                        e.RowIndex = 3 + e.RowIndex - grid1.RowCount - 1;
                        // Four columns is one block, so column 2 becomes 6.
                        e.ColIndex += 4;
                    }

                    // Stepping past the last block wraps to the first reading.
                    if (e.ColIndex > grid1.ColCount)
                    {
                        e.RowIndex = s_ixRow1stItem;
                        e.ColIndex = SPG;
                    }
                }
                else
                {
                    // Reached when the row was already past the last row. With 12 rows, row 13
                    // gives 8 + 1 = 9 in sample mode; column 7 gives 7 + 3 = 10, the reading
                    // column of block 2.
                    e.RowIndex = this.IsSampleSix
                                    ? 8 - (this.grid1.RowCount - e.RowIndex)
                                    : s_ixRow1stItem;

                    e.ColIndex += 4 - (e.ColIndex % GTR == 3 ? 1 : 2);
                }

                // Marking the event handled with a true result hands the adjusted row and column
                // back to the grid.
                e.Handled = true;
                e.Result = true;
            }
            else if (e.Direction == GridDirectionType.Backward)
            {
                if (e.RowIndex >= s_ixRow1stItem)
                {
                    // In sample mode, row 8 steps back five to row 3 so cell 6 returns to cell 1;
                    // other rows step six.
                    e.RowIndex -= (this.IsSampleSix)
                                    ? (e.RowIndex == 8 && (e.ColIndex == 2 || e.ColIndex == 1))
                                        ? 5
                                        : 6
                                    : 1;

                    // A column whose remainder by four is 1 (a cell number) moves right one, and
                    // any other moves right two, so column 5 becomes 6 and column 8 becomes 10.
                    e.ColIndex += e.ColIndex % GTR == CEL ? 1 : 2;

                    // This mirrors the forward wrap. With 12 rows, row 4 of block 1 (cell 12)
                    // steps to -2, giving 12 - (3 + 2 - 1) = 8 in block 0, which is cell 6.
                    if (e.RowIndex < s_ixRow1stItem)
                    {
                        e.RowIndex = grid1.RowCount - (s_ixRow1stItem - e.RowIndex - 1);
                        e.ColIndex -= 4;
                    }

                    // Moving back past the first block's cell-number column wraps to the first
                    // reading.
                    if (e.ColIndex < CEL)
                    {
                        e.RowIndex = s_ixRow1stItem;
                        e.ColIndex = SPG;
                    }
                }
                else
                {
                    // Uses the same row and column arithmetic as the forward fallback.
                    e.RowIndex = this.IsSampleSix
                                    ? 8 - (this.grid1.RowCount - e.RowIndex)
                                    : s_ixRow1stItem;

                    e.ColIndex += 4 - (e.ColIndex % GTR == 3 ? 1 : 2); 
                }

                e.Handled = true;
                e.Result = true;
            }

            // Any target that is read-only, such as a cell number, sends the cursor back to the
            // first reading.
            if (this.grid1[e.RowIndex, e.ColIndex].ReadOnly)
            {
                e.RowIndex = s_ixRow1stItem;
                e.ColIndex = SPG;
            }
            
        }

        /// <summary>
        /// Only the designer container is disposed here; the base Form disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: row 1 of grid1 is covered across all 23 columns as a banner, row 2
        /// holds the headers, and columns 4, 8, 12, 16 and 20 are invisible gutters. The
        /// design-time row count is replaced by InitializeGrid and ResyncGridToModel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.gridT = new Obsaro.UI.Grid.BoundGrid();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCenter.Controls.Add(this.gridT);
            this.pnlCenter.Controls.Add(this.grid1);
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.pnlCenter.ForeColor = System.Drawing.Color.DarkRed;
            this.pnlCenter.Location = new System.Drawing.Point(29, 12);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(957, 500);
            this.pnlCenter.TabIndex = 27;
            // 
            // gridT
            // 
            this.gridT.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.WhenCellIsCurrentAndClicked;
            this.gridT.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.LooseCurrentCell;
            this.gridT.ColCount = 5;
            this.gridT.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 134),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 61),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 49),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 48)});
            this.gridT.DefaultColWidth = 100;
            this.gridT.DefaultRowHeight = 23;
            this.gridT.ForceGridToExactSize = false;
            this.gridT.ForceVerticalFitToParent = false;
            this.gridT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridT.HighlightFrozenLine = false;
            this.gridT.HMargin = 10;
            this.gridT.HorizontalThumbTrack = true;
            this.gridT.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridT.HScrollPixel = true;
            this.gridT.Location = new System.Drawing.Point(336, 391);
            this.gridT.MaxRows = -1;
            this.gridT.Name = "gridT";
            this.gridT.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.gridT.Properties.MarkColHeader = false;
            this.gridT.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.BorderMargins.Right = 5;
            gridRangeStyle1.StyleInfo.Font.Size = 7.5F;
            gridRangeStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle1.StyleInfo.Text = "Electrolyte Temp";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.BorderMargins.Right = 5;
            gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle2.StyleInfo.Text = "Sample by 6";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle3.StyleInfo.CellType = "CheckBox";
            this.gridT.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3});
            this.gridT.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SelectNullCells | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.MultiColHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleRowHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IncludeDataRows;
            this.gridT.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridT.RowCount = 1;
            this.gridT.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 13)});
            this.gridT.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeTrailingEmptyCells;
            this.gridT.Size = new System.Drawing.Size(461, 49);
            this.gridT.SizingParent = this.pnlCenter;
            this.gridT.SmartSizeBox = false;
            this.gridT.TabIndex = 5;
            this.gridT.ThemesEnabled = true;
            this.gridT.UseNewLayoutApproach = false;
            this.gridT.UseRightToLeftCompatibleTextBox = true;
            this.gridT.VerticalThumbTrack = true;
            this.gridT.VMargin = 10;
            this.gridT.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridT.VScrollPixel = true;
            this.gridT.WatermarkString = null;
            this.gridT.WrapByColumns = false;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.WhenCellIsCurrentAndClicked;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.LooseCurrentCell;
            this.grid1.ColCount = 23;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(18, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(19, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(20, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(21, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(22, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(23, 50)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 23)});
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
            this.grid1.Location = new System.Drawing.Point(10, 10);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(12);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(16);
            gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(20);
            gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle9.StyleInfo.Text = "Specific Gravity Measurements";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle10.StyleInfo.Text = "";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle11.StyleInfo.BaseStyle = "";
            gridRangeStyle11.StyleInfo.Text = "";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "#";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "Read x1000";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "Added H20";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle15.StyleInfo.BaseStyle = "";
            gridRangeStyle15.StyleInfo.Text = "";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.StyleInfo.Text = "#";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.StyleInfo.Text = "Read x1000";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle18.StyleInfo.Text = "Added H20";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle19.StyleInfo.Text = "#";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.StyleInfo.Text = "Read x1000";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle21.StyleInfo.Text = "Added H20";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 13);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle22.StyleInfo.Text = "#";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle23.StyleInfo.Text = "Read x1000";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 15);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle24.StyleInfo.Text = "Added H20";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 17);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle25.StyleInfo.Text = "#";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 18);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle26.StyleInfo.Text = "Read x1000";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 19);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle27.StyleInfo.Text = "Added H20";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 21);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle28.StyleInfo.Text = "#";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 22);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle29.StyleInfo.Text = "Read x1000";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 23);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle30.StyleInfo.Text = "Added H20";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle31.StyleInfo.Text = "123";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle32.StyleInfo.Text = "1234";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle33.StyleInfo.CellType = "CheckBox";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle34.StyleInfo.Text = "123";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle35.StyleInfo.Text = "1234";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle36.StyleInfo.CellType = "CheckBox";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle37.StyleInfo.Text = "123";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle38.StyleInfo.Text = "1234";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle39.StyleInfo.CellType = "CheckBox";
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 13);
            gridRangeStyle40.StyleInfo.Text = "123";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
            gridRangeStyle41.StyleInfo.Text = "1234";
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 15);
            gridRangeStyle42.StyleInfo.CellType = "CheckBox";
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 17);
            gridRangeStyle43.StyleInfo.Text = "123";
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 18);
            gridRangeStyle44.StyleInfo.Text = "1234";
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 19);
            gridRangeStyle45.StyleInfo.CellType = "CheckBox";
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 21);
            gridRangeStyle46.StyleInfo.Text = "123";
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 22);
            gridRangeStyle47.StyleInfo.Text = "1234";
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 23);
            gridRangeStyle48.StyleInfo.CellType = "CheckBox";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle48});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SelectNullCells | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.MultiColHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleRowHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IncludeDataRows;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 12;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 34)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeTrailingEmptyCells;
            this.grid1.Size = new System.Drawing.Size(934, 481);
            this.grid1.SizingParent = this.pnlCenter;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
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
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnClose.Location = new System.Drawing.Point(848, 526);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(126, 30);
            this.btnClose.TabIndex = 26;
            this.btnClose.Text = "$Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // SpecificGravityOverlayDialog
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.ClientSize = new System.Drawing.Size(1014, 571);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecificGravityOverlayDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<$Title>";
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // BringToFront keeps gridT above grid1 in the panel so the banner does not cover it.
            this.gridT.BringToFront();
            // gridT sits over grid1's banner row, centred vertically in row 1 and 60 pixels in
            // from the right. This runs in OnLoad, after grid1 has been sized and centred.
            this.gridT.Top = this.grid1.Top + (this.grid1.RowHeights.GetTotal(1, 1) - this.gridT.Height) / 2;
            this.gridT.Left = this.grid1.Right - (this.gridT.Width + 60);
        }

        private void InitializeLiterals()
        {
            // The button text comes from the localized resources, replacing the designer text.
            this.btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;      

            Text = "Specific Gravity Readings";
        }

        private void InitializeGrid()
        {
            this.grid1.BeginUpdate();
            // The chained assignment sets ForceVerticalFitToParent to true and then hides row 0.
            this.grid1.HideRows[0] = this.grid1.ForceVerticalFitToParent = true;  /* by default dispose of the header row */
            this.grid1.HideCols[0] = true;                                        /* by default dispose of the left-hand-side column */
            this.grid1.DropDownRowCount = 30;
            // Only the banner and column-header rows stay; ResyncGridToModel adds the data rows
            // after them.
            this.grid1.RowCount = 2;  /* Header Rows the Splitter */
            // Freezing both header rows keeps the banner and headers in place above the data.
            this.grid1.HeaderRowCount = this.grid1.Rows.FrozenCount = 2;
            this.grid1.UseNewLayoutApproach = true;
            this.grid1.Model.Options.WrapCellBehavior = Syncfusion.Windows.Forms.Grid.GridWrapCellBehavior.WrapHeader;
            // i from 0 to 5 paints columns 0, 4, 8, 12, 16 and 20, the hidden column and the five
            // gutters.
            for (int i = 0; i < 6; i++)
            {
                this.grid1.SetCellBackColor(this.pnlCenter.BackColor, GridRangeInfo.Col(i * 4)); /* paint the gutter columns between the column blocks */
            }
            this.grid1.EndUpdate();

            /* 
             * Temperatura, Sampled Value by 6
             */
            this.gridT.BeginUpdate();
            this.gridT.HideRows[0] = true;  /* by default dispose of the header */
            this.gridT.HideCols[0] = true;  /* by default dispose of the left-hand-side column */
            this.gridT.RowCount = 1;
            this.gridT.HeaderRowCount = this.grid1.Rows.FrozenCount = 2;
            this.gridT.ForceGridToExactSize = true;
            {
                // This assumes the first test point's primary result is a
                // ResultInfoStationBattery. Any other type makes the cast throw.
                ResultInfoStationBattery oResInfo = (ResultInfoStationBattery)this.m_oSBTest.CurrentTestRun.TestPointResults[0].PrimaryResult;
                // Binds row 1, column 2 to Temperature_celsius on the first test point's result,
                // passing Celsius and the session's UnitsTemperature preference, with format 0.0.
                this.gridT.SetTemperatureBinding(1, 2, this, null, oResInfo, "Temperature_celsius",
                    EDisplayUnitsTemperature.Celsius, ProtSuite.SessionF6Preferences.UnitsTemperature, "0.0");
                this.gridT.SetBaseStyle(1, 3, EGridBaseStyle.UomSymbol);
                // The unit cell edits the session-wide UnitsTemperature preference, the same value
                // the temperature binding reads, so changing it affects more than this dialog.
                this.gridT.SetEnumBinding(1, 3, this, null, ProtSuite.SessionF6Preferences, "UnitsTemperature",
                    CysaRo.CysaRo.Localizer, typeof(EDisplayUnitsTemperature), "SYMB", EDisplayUnitsTemperature.Fahrenheit);
                // The checkbox is bound to this dialog's own IsSampleSix, so toggling it arrives
                // in CellChanged.
                this.gridT.SetCheckBoxBinding(1, 5, this, null, this, "IsSampleSix");
            }
            this.gridT.EndUpdate();
        }

        /// <summary>
        /// Rebuilds every data row from the model; the constructor calls it, and so does
        /// CellChanged whenever sampling is toggled.
        /// </summary>
        protected void ResyncGridToModel()
        {
            this.grid1.BeginUpdate();

            // Resetting to two rows drops the previous data rows before new ones are added.
            this.grid1.RowCount = 2;
            int ccMeasures = this.m_oDispatcher.Relay.StationBattery.CountMeasurements;
            // Rows per block is measurements divided by six, rounded up, with at least 6 rows. 100
            // measurements give 105 / 6 = 17 rows, so the six blocks hold 102 slots. 0
            // measurements give 6 rows, all hidden.
            int cbBlocks = Math.Max(6, (ccMeasures + 5) / 6);
            this.grid1.RowCount += cbBlocks;

            int iMeasure;
            int iRow;
            int iCol;
            
            // This needs at least ccMeasures entries. The count and the list come from different
            // objects, and a shorter list makes the indexing below throw.
            List<BatteryResult> lstResults = ((ResultInfoStationBattery)this.m_oSBTest.CurrentTestRun.TestPointResults[0].PrimaryResult).Results;
            for (int iBlk = 0; iBlk < 6; iBlk++)
            {
                for (int iMea = 0; iMea < cbBlocks; iMea++)
                {
                    // Numbering runs down each block before moving right. With 10 rows per block,
                    // measurement index 10 is row 3 of block 1.
                    iMeasure = iMea + iBlk * cbBlocks;
                    iRow = iMea + 3;
                    // iCol is the block's base column, so block 2 gives 8: cell number in 9,
                    // reading in 10, checkbox in 11.
                    iCol = iBlk * 4;

                    if (iMeasure < ccMeasures)
                    {
                        BatteryResult oResult = lstResults[iMeasure];

                        // Cell numbers are one-based, so measurement index 0 shows as 1.
                        this.grid1.SetCellValue(iRow, 1 + iCol, iMeasure + 1);
                        // Being read-only, the navigation handler never lands on this cell and
                        // sends the cursor to the first reading instead.
                        this.grid1.SetCellReadOnly(iRow, 1 + iCol, true);

                        // The measurement index is passed as the binding tag and comes back as
                        // oTag in CellChanged; the value shows with format 0000.
                        this.grid1.SetIntegerBinding(iRow, 2 + iCol, this, iMeasure, oResult, "SpecificGravity_x1000", "0000");
                        this.grid1.SetCheckBoxBinding(iRow, 3 + iCol, this, null, oResult, "IsLowWater");

                        // Cell 1 and every sixth cell (6, 12, 18, ...) are sampled. The others get
                        // IsSampleSix passed in, so turning sampling off enables them again.
                        if (iMeasure != 0 && (iMeasure + 1) % 6 != 0)
                        {
                            // Index 4 is cell 5 and is disabled; index 5 is cell 6, where (5 + 1)
                            // % 6 is 0, so it stays enabled.
                            this.grid1.SetCellDisabled(iRow, 2 + iCol, this.IsSampleSix);
                        }
                        else if (this.IsSampleSix)
                        {
                            // Sampled cells are highlighted only while sampling is on, matching
                            // the colour the deactivation handler applies.
                            this.grid1.SetCellBackColor(iRow, 2 + iCol, SAMPLE6_HIGHTLIGHT);
                        }
                    }
                    else
                    {
                        // Unused slots are hidden and painted the panel colour so empty positions
                        // do not show.
                        GridRangeInfo gCEL_SPG_H20 = GridRangeInfo.Cells(iRow, 1 + iCol, iRow, 3 + iCol);
                        this.grid1.SetBaseStyle(EGridBaseStyle.Invisible, gCEL_SPG_H20);
                        this.grid1.SetCellBackColor(this.pnlCenter.BackColor, gCEL_SPG_H20);
                    }
                }
            }

            this.grid1.EndUpdate();

            // The row count may have changed, so the grid is refitted and then centred; a
            // 900-pixel grid in the 957-pixel panel sits at left 28.
            this.grid1.FitExactWithinSize(new Size(this.pnlCenter.Width - 20, this.pnlCenter.Height - 20));
            this.grid1.Left = (this.pnlCenter.Width - this.grid1.Width) / 2;
        }

        /// <summary>
        /// Called by both grids for every bound cell, since each binding passes this dialog as its
        /// listener.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Every bound cell edit sets this, including the sampling checkbox.
            this.IsModelChanged = true;

            // Toggling sampling rebuilds the grid. The cursor goes to row 3, column 2, which is
            // cell 1's reading and is always sampled.
            if (sDataMember == "IsSampleSix")
            {
                // The rebuild reads the new IsSampleSix value, so the binding must already have
                // written it.
                this.ResyncGridToModel();

                // ForceRefresh makes the grid redraw the cell even if it was already current.
                this.grid1.CurrentCell.MoveTo(3, 2, GridSetCurrentCellOptions.ForceRefresh);
            }
        }

        #region boilerplate   -   do not move or edit any manner whatsoever

        #region Constants

        /// <summary>
        /// An alpha of 48 makes the colour translucent, so cell contents stay readable.
        /// </summary>
        private readonly Color SAMPLE6_HIGHTLIGHT = Color.FromArgb(48, Color.LightSeaGreen);
        private const int s_ixRow1stItem = 3; /* the 1st grid row with measures */

        private const int BNR = 1;
        private const int HD2 = 2;
        private const int HD3 = 3;

        /// <summary>
        /// These are column offsets within each four-column block: cell number, reading, water
        /// checkbox, and gutter.
        /// </summary>
        private const int CEL = 1;
        private const int SPG= 2;
        private const int H20 = 3;
        private const int GTR = 4;
        #endregion /* Constants */
        #region Attributes

        /// <summary>
        /// Its first test point's primary result supplies both the results list and the
        /// temperature.
        /// </summary>
        private readonly StationBatteryTest m_oSBTest;
        /// <summary>
        /// Supplies the measurement count through its relay.
        /// </summary>
        private readonly PSDispatcher m_oDispatcher;

        #endregion /* Attributes */
        #region Components

        private Obsaro.UI.Shared.HintPanelButton btnClose;
        private System.Windows.Forms.Panel pnlCenter;

        private Obsaro.UI.Grid.BoundGrid grid1;
        private Obsaro.UI.Grid.BoundGrid gridT;

        /// <summary>
        /// Owns btnClose, which is created with it, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion /* Components */
        #endregion /* boilerplate */
    }
}
