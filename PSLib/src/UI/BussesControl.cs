/*
 * Shows the buses of the current power system model in a bound grid, one row per bus with a
 * running number, a bound label, a fault location label and a bound nominal voltage. On each
 * resync the control fetches the test from the dispatcher, rebuilds the bus rows below three
 * frozen header rows, and resizes itself to the grid's exact size. Edits reported by bound cells
 * reach CellChanged, which flags the model as changed. ParentDiagramControl supplies the location
 * text, so it must be set before buses are shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using System.ComponentModel;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.F6.UI.controls;
using Obsaro.ETAModel;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Implements ICellChangeListener because the bindings made in ResyncGridToModel are given this
    /// control.
    /// </summary>
    public class BussesControl : LeafControlBase, ICellChangeListener
    {
        #region Fields, Constants and Enums

        /// <summary>
        /// Follows the three frozen header rows; row 0 is hidden.
        /// </summary>
        const int s_ixRow1stData = 4;

        /// <summary>
        /// Column indexes of the four visible columns; column 0 is hidden.
        /// </summary>
        private const int NUM = 1;
        private const int LBL = 2;
        private const int LOC = 3;
        private const int KV = 4;

        /// <summary>
        /// Row indexes of the banner row and the two column-header rows; the designer covers rows 2
        /// and 3 in each column, so text in RHD2 spans both.
        /// </summary>
        private const int RBNR = 1;
        private const int RHD2 = 2;
        private const int RHD3 = 3;

        /// <summary>
        /// Null until the first ResyncToModel assigns it.
        /// </summary>
        protected TestBase m_oTest;

        private IContainer components;
        private BoundGrid grid1;

        private List<int> m_oSavedSelections = new List<int>();
        #endregion

        #region Properties

        protected PowerModelPlaybackTest TransientPowerModelTest
        {
            get { return (PowerModelPlaybackTest)m_oTest; }
        }
        /// <summary>
        /// Before the first resync m_oTest is null; the cast then gives null and reading
        /// PowerModelInput throws NullReferenceException.
        /// </summary>
        protected PowerSystemModelBase TransmissionLineModel
        {
            get { return (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput; }
        }

        /// <summary>
        /// DoLayout reads this to size the whole control.
        /// </summary>
        public Size GridExactSize
        {
            get
            {
                return new Size(grid1.ExactWidth, grid1.ExactHeight);
            }
        }

        public PsmDiagramControl ParentDiagramControl { get; set; }

        #endregion

        #region Constructors and Initializations

        public BussesControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent so these settings replace the designer's, such as
            // ForceGridToExactSize.
            InitializeGrid();
            InitializeLiterals();
        }

        #endregion

        #region Overridables and Event Procedures

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Matches the grid's background to the control so the margin around the cells has one
            // colour.
            grid1.Properties.BackgroundColor = BackColor;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Each layout pass recomputes the control size from the grid.
            DoLayout();
        }

        protected override void ResyncToModel()
        {
            // The test is fetched again on every resync; the properties cast it, so it must be a
            // PowerModelPlaybackTest.
            m_oTest = ((F6Dispatcher)Dispatcher).Test;

            ResyncSingleGridToModel(grid1, bPreserveColumnWidths: true);

            // The row count may have changed, so the panel is resized to the new grid.
            DoLayout();
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Cutting back to the three header rows drops the rows from the last resync, so a null
            // model or zero buses leaves only the headers.
            grid1.RowCount = 3;

            PowerSystemModelBase oPsm = TransmissionLineModel;
            if (oPsm == null)
                return;

            int numBuses = oPsm.Buses.Count;
            if (numBuses == 0)
            {
                return;
            }

            // Bus rows are appended below the three header rows, so 5 buses give RowCount 8 with
            // buses in rows 4 to 8.
            int ixRow = grid1.RowCount + numBuses;
            grid1.RowCount = ixRow;

            // Gives the number and location columns the grid style over the bus rows only, for
            // example rows 4 to 8 with 5 buses; these cells hold plain values, not bindings.
            grid1.SetBaseStyle(EGridBaseStyle.Grid, GridRangeInfo.Cells(s_ixRow1stData, NUM, ixRow, NUM));
            grid1.SetBaseStyle(EGridBaseStyle.Grid, GridRangeInfo.Cells(s_ixRow1stData, LOC, ixRow, LOC));
            // Running number shown to the user, starting at 1, apart from the grid row index.
            int iRow = 1;
            int ixBlkGridRow = s_ixRow1stData;

            foreach (PowerModelBus oBusbar in oPsm.Buses)
            {
                grid1.SetCellValue(ixBlkGridRow, NUM, iRow);
                // The label cell is bound to the bus's Label property with this control passed in,
                // so label edits can come back through CellChanged.
                grid1.SetTextBinding(ixBlkGridRow, LBL, this, null, oBusbar, "Label");
                // ParentDiagramControl must be set before a resync with buses, or this throws
                // NullReferenceException.
                grid1.SetCellValue(ixBlkGridRow, LOC, (object)ParentDiagramControl.GetFaultLocationLabel((EFaultLocation)oBusbar.BusNo));
                // The format "0.0 " shows one decimal and a trailing space, so 11 appears as "11.0
                // ".
                grid1.SetDecimalBinding(ixBlkGridRow, KV, this, null, oBusbar, "NominalVoltage", "0.0 ");

                iRow++;
                ixBlkGridRow++;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region User Methods: Public or Private, includes Event Handling

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, Object oDataSource, String sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Every change reported by a bound cell marks the model changed; old and new values
            // are not compared.
            NotifyModelChanged(true);
        }

        private void InitializeGrid()
        {
            // Turning off row selection keeps clicks from highlighting whole bus rows.
            grid1.RowSelectionMode = EGridRowSelectionMode.None;
            grid1.ForceGridToExactSize = true;
            grid1.HeaderRowCount = 3;

            grid1.BeginUpdate();
            {
                // Column 0 and row 0 are hidden, so the visible columns are 1 to 4.
                grid1.HideCols[0] = grid1.HideRows[0] = true;
                // Freezing the header rows keeps them at the top above the bus rows.
                grid1.Rows.FrozenCount = 3;
                grid1.HeaderRowCount = 3;
            }
            grid1.EndUpdate();

            // Offsets the grid one pixel from the control's top-left corner.
            grid1.Location = new Point(1, 1);
        }

        private void InitializeLiterals()
        {
            // These texts overwrite the "$"-prefixed texts set in InitializeComponent; the banner
            // cell is covered across columns 1 to 4.
            grid1[RBNR, NUM].Text = "Buses";
            grid1[RHD2, NUM].Text = "#"; ;
            grid1[RHD2, LBL].Text = "Label";
            grid1[RHD2, LOC].Text = "Bus Location"; 
            grid1[RHD2, KV].Text = "Voltage (kV)";
        }



        /// <summary>
        /// For example, a 300 by 200 grid gives a 320 by 220 control.
        /// </summary>
        private void DoLayout()
        {
            // Leaves a 20-pixel margin beyond the grid's exact size in each direction.
            Size = new Size(GridExactSize.Width + 20, GridExactSize.Height + 20);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Sets four columns with fixed widths, the merged header ranges and RowCount 5;
        /// InitializeGrid and ResyncGridToModel later override the row count and sizing settings.
        /// </summary>
        private void InitializeComponent()
        {
            GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
            this.grid1 = new BoundGrid();
            ((ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = GridCellActivateAction.DblClickOnCell | GridCellActivateAction.PositionCaret;
            this.grid1.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
            this.grid1.ColCount = 4;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
                new GridColWidth(0, 25),
                new GridColWidth(1, 33),
                new GridColWidth(2, 63),
                new GridColWidth(3, 64),
                new GridColWidth(4, 58)});
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
                GridRangeInfo.Cells(2, 1, 3, 1),
                GridRangeInfo.Cells(2, 3, 3, 3),
                GridRangeInfo.Cells(2, 4, 3, 4),
                GridRangeInfo.Cells(2, 2, 3, 2),
                GridRangeInfo.Cells(1, 1, 1, 4)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.Dock = DockStyle.Fill;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new Point(0, 0);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Bus Details";
            gridRangeStyle2.Range = GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle2.StyleInfo.Text = "#";
            gridRangeStyle3.Range = GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Label";
            gridRangeStyle4.Range = GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Bus Location";
            gridRangeStyle5.Range = GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Voltage (kV)";
            this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
                gridRangeStyle1,
                gridRangeStyle2,
                gridRangeStyle3,
                gridRangeStyle4,
                gridRangeStyle5});
            this.grid1.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.AllowDragOutside;
            this.grid1.RightToLeft = RightToLeft.No;
            this.grid1.RowCount = 5;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
                new GridRowHeight(0, 25)});
            this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new Size(350, 150);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 0;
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
            // BussesControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.grid1);
            this.Name = "BussesControl";
            this.Size = new Size(350, 150);
            ((ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
