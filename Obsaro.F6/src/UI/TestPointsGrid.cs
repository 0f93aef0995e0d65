/*
 * Wraps one bound grid in a user control that lists a response test's points, one per row, with
 * expected operation and value, tolerances, measured operation and value, difference, pass/fail
 * image and severity. Rows 1–3 are banner and headers, point rows start at row 4, and the last row
 * is a footer. OnLoad styles the grid and writes localized headers; after that, ResyncToModel
 * calls ResyncGridToModel, which fills every point row through ResyncResultRow and then the
 * footer. Cell edits come back through CellChanged, which dispatches on the bound data member and
 * reports through NotifyModelChanged, while the selection handler keeps the selection on point
 * rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using CysaRo;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Units;
using Obsaro.Util;
using Obsaro.Preferences;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.UI
{
    /// <summary>	
    /// Grid showing the test points with their expected and measured results.
    /// </summary>
    public class TestPointsGrid : TestPointsGridBase
    {
        #region Fields

        /// <value>First row with an actual test point.</value>
        const int s_ixRow1stPoint = 4;

        /// <summary>
        /// Row indices of the banner and the two header rows; the column indices below must match
        /// the column widths, covered ranges and range styles set in InitializeComponent.
        /// </summary>
        private const int BNR = 1;
        private const int HD2 = 2;
        private const int HD3 = 3;
        /// <summary>
        /// Column indices. TITL and PNT share column 3, and several values equal the row constants
        /// above, so a row constant can be passed where a column is expected.
        /// </summary>
        private const int SEL = 1;
        private const int ADD = 2;
        private const int TITL = 3;
        private const int PNT = 3;
        private const int EXOP = 4;
        private const int EXPV = 5;
        private const int ACOP = 6;
        private const int ACTV = 7;
        private const int DIFF = 8;
        private const int PF = 9;
        private const int TOLM = 10;
        private const int TOLP = 11;
        private const int SEVR = 12;
        private const int DROP = 13;
       
       
        
        
        #region Visual Elements
        /// <summary>
        /// Holds designer components; Dispose releases it only when disposing and it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BoundGrid grid1;

        #endregion

        #endregion


        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.BreakGroupColsModulo = 2;
            this.grid1.BreakGroupRowsModulo = 5;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectRows;
            this.grid1.ColCount = 13;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 69),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 79),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 21)});
            this.grid1.CountBreakColGroups_L2R = null;
            this.grid1.CountBreakRowGroups_B2T = null;
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 3, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 11, 8, 12)});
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
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(1, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(13);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$Results";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle5.StyleInfo.Text = "$Value";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Expected";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Measured Results";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Tolerance";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "";
            gridRangeStyle9.StyleInfo.Font.Bold = true;
            gridRangeStyle9.StyleInfo.Font.Size = 10F;
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle10.StyleInfo.Text = "$Op";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle11.StyleInfo.Text = "$Time";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle12.StyleInfo.Text = "$Op";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$Time";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle14.StyleInfo.Text = "$Diff";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle15.StyleInfo.Text = "$Minus";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle16.StyleInfo.Text = "$Plus";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle17.StyleInfo.Text = "$Severity";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 3, 8, 8);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 10);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle19.StyleInfo.Text = "$Type";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle4,
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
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
            gridRangeStyle19});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 8;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeColumnsOnly;
            this.grid1.Size = new System.Drawing.Size(786, 224);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 1;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // TestPointsGrid
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "ResponseTestPointsControl";
            this.Size = new System.Drawing.Size(820, 261);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// The index of the selected test point; -1 to indicate a 'pseudo-point.'.
        /// </summary>
        public int SelectedTestPoint
        {
            get
            { 
                // Converts a grid row to a point index, e.g. row 6 gives point 2, and any header
                // row gives -1.
                return grid1.SelectedRow < s_ixRow1stPoint ? -1 : grid1.SelectedRow - s_ixRow1stPoint;
            }
            set
            {
                // Point indices from 0 through RowCount − 4 select row index + 4, e.g. 2 selects
                // row 6; anything else passes -1, which the SelectedRowChanged handler then
                // answers.
                grid1.SelectRow(value >= 0 && value <= grid1.RowCount-s_ixRow1stPoint ? value + s_ixRow1stPoint : -1);
            }
        }

        /// <summary>
        /// The height this control would ideally have to display all its contents.
        /// </summary>
        public int PreferredHeight
        {
            get
            {
                // Adds a fixed 20-pixel margin to the grid's exact content height.
                return 20 + grid1.ExactHeight;
            }
        }

        /// <summary>
        /// The width this control would ideally have to display all its contents.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                return 20 + grid1.ExactWidth;
            }
        }

        /// <summary>
        /// True if this grid will show the 'Add' and 'Drop' columns.
        /// </summary>
        public bool AddDropEnabled
        {
            get
            {
                // Reads only the Add column, which the setter keeps hidden or shown together with
                // the Drop column.
                return ! grid1.HideCols[ADD];
            }
            set
            {
                grid1.HideCols[ADD] = grid1.HideCols[DROP] = ! value;
            }
        }
        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TestPointsGrid()
        {

            // Must come first, because grid1 is created there and the handlers below attach to it.
            InitializeComponent();
            /// Resize the control whenever the size of the grid changes.
            grid1.SizeChanged +=
                new System.EventHandler(this.grid1_SizeChanged);
            /// Prevent user from accidentally selecting a header/footer row.  The user need not actually
            /// click to interact with grids, so must validate every attempt at changing selected row.
            grid1.SelectedRowChanged += new Obsaro.UI.Grid.SelectedRowChangedEventHandler(grid1_SelectedRowChanged);
            // Lets the drop-down of the footer cell be widened before it opens.
            grid1.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);
        }
        #endregion

      
        #region Methods

        /// <summary>
        /// Update a single row; assumes the number of points hasn't changed.
        /// </summary>
        public void ResyncSingleTestPoint(int ixPoint)
        {
            // Brackets the single-row refill so the grid repaints once, at EndUpdate.
            grid1.BeginUpdate();
            ResyncResultRow(ixPoint);
            grid1.EndUpdate();
        }

        #endregion
        #region Event Handling

        /// <summary>
        /// Configures the grid and its literals when the control loads.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Styling runs before the literals, and both run at load rather than in the
            // constructor, so the designer's placeholder header texts are only replaced here.
            base.OnLoad(e);
            InitializeGrid();
            InitializeLiterals();
        }

        #endregion

        void grid1_CellClick(object oSender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            // Row 2, column 3 is the sortable value header; clicking it sorts only when the test
            // has multiple test points, then reports a model change.
            if( e.RowIndex == 2 && e.ColIndex == 3 && m_oGRT.ResponseTest.MultipleTestPoints != null)
            {
                m_oGRT.ResponseTest.SortTestPoints();
                NotifyModelChanged(true);
            }

        }

        /// <summary>
        /// Don't allow the selection of a footer row or any non-result row.
        /// </summary>
        void grid1_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            // Examples: old row 5 and new row -1 reselects row 5; new row 2 moves to the first
            // point row 4; only a point row raises OnSelectionChanged.
            if (e.NewRow < 0 && e.OldRow >= s_ixRow1stPoint)
            {
                grid1.SelectRow(e.OldRow);
            }
            else if (e.NewRow < s_ixRow1stPoint)
            {
                grid1.SelectRow(s_ixRow1stPoint);
            }
            else
            {
                OnSelectionChanged();
            }
        }

        void grid1_CurrentCellShowingDropDown(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e)
        {
            Syncfusion.Windows.Forms.Grid.GridCurrentCell cell = grid1.CurrentCell;
            // Only the current cell in the last row at the plus-tolerance column gets a
            // 120-pixel-wide drop-down; its height is kept.
            if (cell.RowIndex == grid1.RowCount && cell.ColIndex == TOLP)
            {
                e.Size = new System.Drawing.Size(120, e.Size.Height);
            }
        }

        private void grid1_SizeChanged(object sender, EventArgs e)
        {
            // Sizes the control to the grid plus both side offsets and 30 pixels, e.g. Left 3 and
            // ExactWidth 700 give 736.
            Width = 2 * grid1.Left + grid1.ExactWidth + 30;
        }

        protected override void ResyncToModel()
        {
            // Passes true for the preserve-column-widths argument; the drop-point path in
            // CellChanged passes false.
            base.ResyncSingleGridToModel(grid1, true);
        }

        /// <summary>
        /// Fill the grid with all the response points
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // The base helper fills point rows from row 4 and is given the header row and column
            // indices used for its layout.
            ResyncPointsGrid(oGrid, s_ixRow1stPoint, HD2, HD3, DROP);
            // The footer flag is true only with an outer test that is not in GONGO mode, the same
            // condition that adds the tolerance-type footer below.
            ResyncTestPointsFooter(oGrid, HD3, EXPV, m_oOuterGRT != null && ! m_oOuterGRT.IsGONGO);
            if (! m_oOuterGRT.IsGONGO)
            {
                ResyncToleranceType();
            }

			// Uses the "HDR" variant of the value type's enum string; in differential
			// binary-search mode it is prefixed with the preset label.
			string strHDR = Obsaro.F6.F6Shared.Localizer.EnumString(typeof(ETestPointType), m_oOuterGRT.ResponseTest.ValueType, "HDR");
			if ( m_oOuterGRT.BinarySearchMode == EBinarySearchMode.Differential )
			{
				strHDR = Obsaro.F6.LocalizedStrings.SR.EAmplitudeAction_Preset + " " + strHDR;
			}
			oGrid.SetCellValue(HD2, HD3, strHDR);
			// The first point's result type labels both the expected and the measured value
			// columns.
			oGrid.SetCellValue(HD3, EXPV, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(ETestPointType), ResultType(0), "HDR"));
			oGrid.SetCellValue(HD3, ACTV, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(ETestPointType), ResultType(0), "HDR"));

			// In GONGO mode the value, difference and tolerance columns are hidden and the
			// measured-operation column widens to 120; otherwise it returns to the width captured
			// in InitializeGrid, so that method must have run first.
			oGrid.HideCols[EXPV] = oGrid.HideCols[ACTV] = oGrid.HideCols[DIFF] = oGrid.HideCols[TOLM] = oGrid.HideCols[TOLP]
				= m_oOuterGRT.IsGONGO;
			oGrid.ColWidths[ACOP] = (m_oOuterGRT.IsGONGO) ? 120 : m_iDefaultActualOpColWidth;
        }

        /// <summary>
        /// Fill the grid values for one response test point
        /// </summary>
        protected override void ResyncResultRow( int ixPoint )
        {
            // Expected info is null without a test, and the actual value stays null when no result
            // exists for this index.
            ExpectedValue cExpectedInfo = (m_oGRT != null) ? m_oGRT.ResponseTest.GetExpectedResultForPoint(ixPoint) : null;

            ResultInfoValue cActualValue = null;
            if (ixPoint < m_cResults.Count && m_cResults[ixPoint] != null)
            {
                cActualValue = (ResultInfoValue)m_cResults[ixPoint].PrimaryResult;
            }

            ETestPointType ePointType = ResultType(ixPoint);
            if (cExpectedInfo != null)
            {
                // Evaluation runs only when there is an expected result to compare against.
                EvaluateResult(ixPoint, cExpectedInfo, cActualValue, ePointType);
            }

            // Point 0 is at row 4, point 1 at row 5, and so on.
            int ixGridRow = s_ixRow1stPoint + ixPoint;

            // The list given to the operation picker differs by mode: three outcomes under GONGO,
            // only NoStart otherwise.
            object[] oOperationOutcomes = m_oOuterGRT.IsGONGO
                ? new object[] { EResultExpected.NoStart, EResultExpected.Value, EResultExpected.None }
                : new object[] { EResultExpected.NoStart };

            // Without expected info, the operation falls back to the one the actual result
            // expected.
            EResultExpected eOperationExpected = cExpectedInfo != null
                ? cExpectedInfo.Operation : cActualValue.ExpectedOperation;
            // Read-only grids show the localized operation text; editable grids bind the cell to
            // the expected result's Operation with "SYMB" strings.
            if( ReadOnly )
            {
                grid1.SetCellValue(ixGridRow, EXOP, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EResultExpected), eOperationExpected));
            }
            else
            {
                grid1.SetEnumBinding(ixGridRow, EXOP,
                    this, ixPoint,
                    cExpectedInfo, "Operation", Obsaro.F6.F6Shared.Localizer, typeof(EResultExpected), "SYMB",
                    oOperationOutcomes );
            }
            // Only a Value operation gets an editable expected-value cell; every other operation
            // shows an asterisk.
            if (eOperationExpected == EResultExpected.Value) 
            {
                SetupExpectedCell(grid1, ixGridRow, EXPV, this, cExpectedInfo, cActualValue, ePointType,
                    CurrentCharacteristic != null);
            } 
            else // In the GONGO situation, show asterisk in the time column.
            {
                grid1.SetCellValue(ixGridRow, EXPV, "*");
            }
			// Column 3 of this row is locked when special results are present.
			grid1.SetCellReadOnly(ixGridRow, HD3, HasSpecialResults);

            string strFormat;
            // The escaped percent sign prints a literal % without scaling, so 5 shows as "5.0 %";
            // otherwise the format depends on the point type.
            bool bPct = cExpectedInfo != null && cExpectedInfo.ToleranceType == ETolerance.Percent;
            if (bPct) strFormat = "0.0 \\%";
            else strFormat = GetFormatString(ePointType, false );

            if( eOperationExpected == EResultExpected.Value )
            {
                // For impedance tests showing amplitude, tolerances are converted from angle
                // bounds to amplitude offsets and shown read-only.
                if( !bPct && m_oOuterGRT.ResponseTest.IsImpedanceTest && ShowAmplitude)
                {
                    ImpedanceInfo cImpInfo = ((ResponseTestSearchBase) m_oOuterGRT.ResponseTest).ImpedanceInfo;
                    TolerancesAbsolute cLockedTol = (TolerancesAbsolute) cExpectedInfo.Tolerance;
                    double scalarAngle = cExpectedInfo.Value.CurrentValue;
                    double preferredAmplitude = cImpInfo.CalculateAmplitude(scalarAngle);
                    double minAmplitude = cImpInfo.CalculateAmplitude(cExpectedInfo.Tolerance.Min(scalarAngle));
                    double maxAmplitude = cImpInfo.CalculateAmplitude(cExpectedInfo.Tolerance.Max(scalarAngle));
                    // Example: amplitudes 10 at the angle, 9 at its minimum and 11 at its maximum
                    // give minus 1 and plus 1.
                    double minus = preferredAmplitude - minAmplitude;
                    double plus = maxAmplitude - preferredAmplitude;
                    // When amplitude falls as the angle rises, both offsets come out negative;
                    // e.g. 10, 12 and 9 give −2 and −1, and the swap turns them into minus 1 and
                    // plus 2.
                    if (minus < 0)
                    {
                        double swap = minus;
                        minus = -plus;
                        plus = -swap;
                    }
                    grid1.SetCellValue(ixGridRow, TOLM, minus, strFormat);
                    grid1.SetCellValue(ixGridRow, TOLP, plus, strFormat);
                    grid1.SetCellDisabled(ixGridRow, TOLM, true);
                    grid1.SetCellDisabled(ixGridRow, TOLP, true);
                }
                else
                {
                    // Time tolerances get no unit suffix unless they are percentages.
                    bool noUnitSuffix = ePointType == ETestPointType.Time && ! bPct;
                    // Binds the tolerance's Minus and Plus to editable cells stored in seconds and
                    // converted for display using the session preferences and the cycles reference
                    // frequency.
                    grid1.SetDecimalOrTimeUnitsBinding(ixGridRow, TOLM,
                        this, ixPoint,
                        cExpectedInfo.Tolerance, "Minus",
                        strFormat,
                        ETimeBindingUnits.Seconds,
                        TabPanelBase.SessionPreferences,
                        m_oOuterGRT.CyclesReferenceFrequency,
                        false,
                        noUnitSuffix);
                    grid1.SetDecimalOrTimeUnitsBinding(ixGridRow, TOLP,
                        this, ixPoint,
                        cExpectedInfo.Tolerance, "Plus",
                        strFormat,
                        ETimeBindingUnits.Seconds,
                        TabPanelBase.SessionPreferences,
                        m_oOuterGRT.CyclesReferenceFrequency,
                        false,
                        noUnitSuffix);
                    grid1.SetCellDisabled(ixGridRow, TOLM, false);
                    grid1.SetCellDisabled(ixGridRow, TOLP, false);
                }
            }
            else
            {
                // Without a Value operation there is no tolerance, so both cells are cleared and
                // locked.
                grid1.SetCellValue(ixGridRow, TOLM, string.Empty);
                grid1.SetCellValue(ixGridRow, TOLP, string.Empty);
                grid1.SetCellDisabled(ixGridRow, TOLM, true);
                grid1.SetCellDisabled(ixGridRow, TOLP, true);
            }

            SetupActualCell(grid1, ixGridRow, ACTV, this, cActualValue, ePointType);

            if (cActualValue == null)
            {
                grid1.SetCellValue(ixGridRow, ACOP, string.Empty);
            }
            else
            {
                grid1.SetCellValue(ixGridRow,
                    ACOP,
                    Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EResultOperation), cActualValue.Operation, "SYMB"));
                // A difference is shown only when the measured result actually operated; otherwise
                // the cell is blanked.
                if( cActualValue.Operation == EResultOperation.Operation )
                {
                    double error = (bPct) ? cActualValue.ErrorPercent : cActualValue.Error;
                    // For impedance amplitude display, the difference is measured amplitude minus
                    // the amplitude computed from the expected angle.
                    if( !bPct && m_oOuterGRT.ResponseTest.IsImpedanceTest && ShowAmplitude)
                    {
                        ImpedanceInfo cImpInfo = ((ResponseTestSearchBase)m_oOuterGRT.ResponseTest).ImpedanceInfo;
                        double targetAmplitude = cImpInfo.CalculateAmplitude(cExpectedInfo.Value.CurrentValue);
                        error = ((ResultInfoImpedanceValue) cActualValue).Amplitude - targetAmplitude;
                    }
                    if (ePointType == ETestPointType.Time && !bPct)
                    {
                        // Dividing by the display-to-model factor turns the model's seconds into
                        // the display time unit, and the time format replaces the point-type
                        // format.
                        error /= TimeUnitsConverter.GetDisplayToModelScaleFactor(TabPanelBase.SessionPreferences, ETimeBindingUnits.Seconds, m_oOuterGRT.CyclesReferenceFrequency);
                        strFormat = grid1.GetTimeFormatString(TabPanelBase.SessionPreferences, false, m_oOuterGRT.CyclesReferenceFrequency);
                    }
                    grid1.SetCellValue(ixGridRow, DIFF, error, strFormat);
                }
                else
                {
                    grid1.SetCellValue(ixGridRow, DIFF, string.Empty);
                }
            }

            // Severity is bound to the expected result with "SHORT" strings; this binding is not
            // tagged with the point index.
            grid1.SetEnumBinding(ixGridRow, SEVR,
                this, null,
                cExpectedInfo, "Severity", Obsaro.F6.F6Shared.Localizer, typeof(ESeverity), "SHORT",
                new object[] { ESeverity.Undefined, ESeverity.Information } );

            if( ReadOnly )
            {
                // Read-only grids also lock columns 3 through 5 of the row.
                grid1.SetCellReadOnly(GridRangeInfo.Cells(ixGridRow, PNT, ixGridRow, EXPV), true);
            }

            // The pass/fail enum value is used directly as the image index; -1 means no image when
            // there is no result.
            int ixImage = (cActualValue == null) ? -1 : (int) cActualValue.PassFail;
            grid1.SetImageIndex(ixGridRow, PF, ixImage);
        }

        /// <summary>
        /// Resync the tolerance type row based on expected result information.
        /// </summary>
        protected void ResyncToleranceType()
        {
            // The footer is the grid's last row; its measured-operation through pass/fail cells
            // merge into one, and a covered range is added on every call.
            int ixRow = grid1.RowCount;
            grid1.SetBaseStyle(ixRow, ACOP, EGridBaseStyle.ROWTYPE);
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, ACOP, ixRow, PF));
            grid1.SetCellValue(ixRow, TOLM, LocalizedStrings.SR.TPPointsGrid_Type);
            grid1.SetCellDisabled(ixRow, TOLM, true);
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, TOLM, ixRow, TOLP));
            // The severity column of the footer becomes a picker bound to the test's
            // ToleranceType.
            grid1.SetBaseStyle(ixRow, SEVR, EGridBaseStyle.ENUM_PICKER);
            grid1.SetEnumBinding(ixRow, SEVR,
                this, null,
                m_oGRT, "ToleranceType", CysaRo.CysaRo.Localizer, typeof(ETolerance), null,
                new object[] { ETolerance.Undefined });
        }
              

        #region Data binding

        /// <summary>
        /// Handle a change of one of the grid's cells.
        /// </summary>
        public override void CellChanged(int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Stays false unless a structural edit below sets it.
            bool bModelChanged = false;

            // Tap-multiple and show-amplitude toggles go to base handlers, and operation or
            // tolerance edits report a change and return, all regardless of ReadOnly; a
            // tolerance-type edit reports a change and then continues.
            switch (sDataMember)
            {
                case "TapMultiple":
                   HandleTapMultipleEvent(grid1);
                    return;

                case "ShowAmplitude":
                    HandleShowAmplitudeEvent(grid1);
                    return;
                case "Operation":
                case "Minus":
                case "Plus":
                    NotifyModelChanged(true);
                    return;
                case "ToleranceType":
                    NotifyModelChanged(true);
                    break;
            }
            // In a read-only grid, add, drop and value edits are ignored and only the current flag
            // is reported.
            if( ReadOnly )
            {
                NotifyModelChanged(bModelChanged);
                return;
            }

            switch (sDataMember)
            {
                case "ADDPOINT":// User clicked on column
                    // Selects the clicked row's point first so the add request sees it as the
                    // current point.
                    SelectedTestPoint = ixRow - s_ixRow1stPoint;
                    OnAddPointRequested();
                    return;

                case "DROPPOINT":// User clicked on column
                    m_oOuterGRT.ResponseTest.RemoveTestPointAt(ixRow - s_ixRow1stPoint);
                    // Rebuilds the grid without preserving column widths, since the row count has
                    // changed.
                    base.ResyncSingleGridToModel(grid1, false);
	                int ixSelect = SelectedTestPoint;
					// Example: with point 2 selected at row 6, dropping row 5 gives point 1, the
					// same point moved up; dropping row 7 keeps point 2.
					SelectedTestPoint = ixSelect - ((ixRow > grid1.SelectedRow) ? 0 : 1);
                    bModelChanged = true;
                    break;
                case "Value":
                    // The value handler receives the point index, the row minus 4.
                    HandleValueChange(oDataSource, grid1, ixRow - s_ixRow1stPoint);
                    bModelChanged = true;
                    break;
            }
            NotifyModelChanged(bModelChanged);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Configure the grid for the first time.
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            // Marks the measured-operation, measured-value, difference and pass/fail columns with
            // the STX base style.
            grid1.SetBaseStyle(EGridBaseStyle.STX,
                     GridRangeInfo.Col(ACOP));
            grid1.SetBaseStyle(EGridBaseStyle.STX,
                     GridRangeInfo.Col(ACTV));
            grid1.SetBaseStyle(EGridBaseStyle.STX,
                     GridRangeInfo.Col(DIFF));
            grid1.SetTextTrimming(StringTrimming.EllipsisWord, false, GridRangeInfo.Row(HD2)
                );

            // Pass/fail cells show images from the shared list, with -1 as the default index.
            grid1.MakeImageCells(GridRangeInfo.Col(PF), GeneralImagesHelper.PassFailImageList, -1);
            grid1.SetBaseStyle(EGridBaseStyle.STX, GridRangeInfo.Col(PF));
            // Hides the built-in row and column headers at index 0.
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth;
            grid1.ColWidths[ADD] = grid1.ColWidths[DROP] =  21;
            // Three frozen header rows, which is why the first point row is 4; the single footer
            // row is the last row used by ResyncToleranceType.
            grid1.HeaderRowCount = grid1.Rows.FrozenCount = 3;
            grid1.FooterRowCount = 1;
            grid1.MarkerColumn = 1;
            grid1.RowSelectionMode = EGridRowSelectionMode.RowSelection;
            grid1.ForceVerticalFitToParent = true;
            /// Cover cells for multiple measured values.
            grid1.CoveredRanges.Add(
                GridRangeInfo.Cells(grid1.RowCount,PNT,grid1.RowCount,ACOP)
                );
            grid1.Properties.BackgroundColor = Color.AliceBlue;
            grid1.EndUpdate();
            // Attached after EndUpdate, so the sort click is active only once the grid has loaded.
            grid1.CellClick += new GridCellClickEventHandler(grid1_CellClick);
            // Captured before any GONGO resync widens the column, so ResyncGridToModel can restore
            // it.
            m_iDefaultActualOpColWidth = grid1.ColWidths[ACOP];
        }


        /// <summary>
        /// Localize all string literals.
        /// </summary>
        private void InitializeLiterals()
        {
            // Replaces the designer's placeholder texts in the banner and header cells with
            // localized strings.
            grid1.SetCellValue(BNR, TITL, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Title);

            grid1.SetCellValue(HD2, EXOP, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Expected);
            grid1.SetCellValue(HD2, TOLM, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Tolerance);
            grid1.SetCellValue(HD2, ACOP, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Measured);
            grid1.SetCellValue(HD3, EXOP, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Op);
            grid1.SetCellValue(HD3, TOLM, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Minus);
            grid1.SetCellValue(HD3, TOLP, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Plus);
            grid1.SetCellValue(HD3, ACOP, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Op);
            grid1.SetCellValue(HD3, DIFF, Obsaro.F6.LocalizedStrings.SR.TPPointsGrid_Diff);
        }

        #endregion
    }
}
