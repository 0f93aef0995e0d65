/*
 * Shows a PMU test's points as grid rows, each with measured TVE, frequency error and ROCOF
 * results and a pass/fail image, followed by a tolerances row. ResyncGridToModel rebuilds the
 * point rows from the test's points list. It looks up each point's result in the selected or
 * current test run, then binds the tolerance cells to either the test or the run. User edits to
 * bound cells come back through CellChanged, which wraps them in an undo action and notifies the
 * model. OnLoad sets up the grid's fixed layout and localized header text before any layout pass
 * sizes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Obsaro.Infrastructure;
using Obsaro.F6.Model;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.Units;
using Obsaro.Util;
using SR = Obsaro.F6.LocalizedStrings.SR;

using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Control for entering setup parameters for a PMU test.
    /// </summary>
    public class PmuTestPointsGrid : F6LeafControlBase, Obsaro.UI.Grid.ICellChangeListener
    {
        #region Constants

        /// <summary>
        /// Point rows start at 4 because row 0 is hidden and rows 1-3 hold the banner and the two
        /// header rows, so SelectPoint(0) selects row 4.
        /// </summary>
        private const int s_ixRow1stPoint = 4;

        // Column assignments
        private const int BNR = 1;	//banner
        private const int HDR = 2;	//header
        private const int NUM = 1;	//counter
        private const int PNT = 2;	//point
        private const int TVE = 3;	//TVE column
        /// <summary>
        /// The pass/fail columns 4, 6 and 8 each share a covered header cell in row 3 with the
        /// value column to their left.
        /// </summary>
        private const int PF1 = 4;	//TVE P/F relationship indicator
        private const int FE =  5;	//frequency error column
        private const int PF2 = 6;	//FE P/F relationship indicator
        private const int RCF = 7;	//ROCOF column
        private const int PF3 = 8;	//RCF P/F relationship indicator
        #endregion Constants

        #region Properties

        /// <summary>
        /// Gets and sets the selected test run.
        /// </summary>
        public TestRun SelectedTestRun { get; set; }

        public PmuTestBase PmuTest 
        { 
            get 
            {
                // The cast throws InvalidCastException if the stored test is not a PmuTestBase,
                // even though the setter accepts any value.
                return (PmuTestBase)m_oTest; 
            }
            set 
            { 
                m_oTest = value; 
            }
        }

        /// <summary>
        /// Returns the preferred height of the control, depending on how many rows it currently contains.
        /// </summary>
        public int PreferredHeight
        {
            get
            {
                const int MARGIN_PAD = 20;
                // Adds a fixed 20-pixel margin to the grid's exact height, which grows with each
                // inserted point row.
                return MARGIN_PAD + gridPoints.ExactHeight;
            }
        }

        /// <summary>
        /// Returns the preferred width of the control, depending on how many rows it currently contains.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                const int MARGIN_PAD = 20;
                return MARGIN_PAD + gridPoints.ExactWidth;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PmuTestPointsGrid class.
	    /// </summary>
        public PmuTestPointsGrid()
        {
		    InitializeComponent();
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Selects the specified test point.
        /// </summary>
        /// <param name="ixPoint"></param>
        public void SelectPoint(int ixPoint)
        {
            gridPoints.SelectRow(s_ixRow1stPoint + ixPoint);
        }

        /// <summary>
        /// Force resynchronization of the grid to the underlying data.
        /// </summary>
        public void Resync()
        {
            // Passes false where ResyncToModel passes true.
            ResyncSingleGridToModel(gridPoints, false);
        }

        #endregion Methods

        #region Events Processing

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The grid structure is set up before the literals are applied and before the banners
            // are expanded.
            InitializeGrid();
            InitializeLiterals();
            StyledGrid.ExpandTableBanners(gridPoints);
            gridPoints.Properties.BackgroundColor = BackColor;
        }

        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
        {
		    base.OnLayout(e);
            // Layout and resize both refit the grid, so it follows the control's client area.
            DoLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            DoLayout();
        }

        #endregion

        protected override void ResyncToModel()
        {
            ResyncSingleGridToModel(gridPoints, true);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // The trim runs before the null check, so old point rows are cleared even when there
            // is no test or no points list.
            gridPoints.TrimRows(s_ixRow1stPoint, 3);
            if (m_oTest == null || (PmuTest.PointsList == null))
                return;

            int nTestPoints = PmuTest.PointsList.Count;
            // One extra row is inserted whenever there is at least one point, and the loop below
            // fills it as well; with 3 points, 4 rows are inserted starting at row 4.
            if (nTestPoints > 0)
                ++nTestPoints;

            gridPoints.Rows.InsertRange(s_ixRow1stPoint, nTestPoints);

            // Create inline graphic cells
            int ixRowResult = gridPoints.RowCount - 1;
            // The image range runs down to and includes the tolerances row.
            gridPoints.MakeImageCells(GridRangeInfo.Cells(s_ixRow1stPoint, PF1, ixRowResult, PF1), GeneralImagesHelper.PassFailImageList);
            gridPoints.MakeImageCells(GridRangeInfo.Cells(s_ixRow1stPoint, PF2, ixRowResult, PF2), GeneralImagesHelper.PassFailImageList);
            gridPoints.MakeImageCells(GridRangeInfo.Cells(s_ixRow1stPoint, PF3, ixRowResult, PF3), GeneralImagesHelper.PassFailImageList);
            gridPoints.SetBaseStyle(EGridBaseStyle.Image, GridRangeInfo.Cells(s_ixRow1stPoint, PF1, ixRowResult, PF1));
            gridPoints.SetBaseStyle(EGridBaseStyle.Image, GridRangeInfo.Cells(s_ixRow1stPoint, PF2, ixRowResult, PF2));
            gridPoints.SetBaseStyle(EGridBaseStyle.Image, GridRangeInfo.Cells(s_ixRow1stPoint, PF3, ixRowResult, PF3));

            // In a .NET numeric format an unescaped % multiplies the value by 100, so the percent
            // sign goes through EscapedFormatString.
            string sFormatPercent = "0.00 " + UnitsConverterBase.EscapedFormatString("%");
            // "0.###" shows at most three decimals and drops trailing zeros, so 0.5 is shown as
            // "0.5 Hz".
            string sFormatHz = "0.### " + "Hz";
            string sFormatHzPerSec = "0.### " + "Hz/s";

            // SelectedTestRun takes priority. It must be a TestRunPMU, or the cast throws; when it
            // is null, the test's current run is used instead.
            TestRunPMU oTestRun = (TestRunPMU)SelectedTestRun ?? (TestRunPMU)PmuTest.CurrentTestRun;
            for (int ix = 0; ix < nTestPoints; ix++)
            {
                int ixRow = s_ixRow1stPoint + ix;
                gridPoints.SetCellValue(ixRow, NUM, ix + 1);
                double dfValue = PmuTest.PointsValue(ix);
                gridPoints.SetCellValue(ixRow, PNT, PmuTest.PointsLabel(ix), PmuTest.PointsFormat(ix));

                ResultInfoPMU oResult = GetPMUResult(oTestRun, ix, dfValue);
                // With a result, the three values are shown and each indicator is chosen by
                // PassFailImage from the stored and freshly evaluated verdicts.
                if (oResult != null)
                {
                    gridPoints.SetCellValue(ixRow, TVE, oResult.OverallTVE, sFormatPercent);
                    gridPoints.SetCellValue(ixRow, FE, oResult.OverallFreqErr, sFormatHz);
                    gridPoints.SetCellValue(ixRow, RCF, oResult.OverallRFErr, sFormatHzPerSec);
                    gridPoints.SetImageIndex(ixRow, PF1, PassFailImage(ix, oTestRun, oResult.TVEPassFail, oResult.EvaluateTVE(PmuTest.TVETolerance.CurrentValue)));
                    gridPoints.SetImageIndex(ixRow, PF2, PassFailImage(ix, oTestRun, oResult.FEPassFail, oResult.EvaluateFE(PmuTest.FETolerance.CurrentValue)));
                    gridPoints.SetImageIndex(ixRow, PF3, PassFailImage(ix, oTestRun, oResult.RFEPassFail, oResult.EvaluateRFE(PmuTest.RFETolerance.CurrentValue)));
                }
                else // Couldn't find result for this point
                {
                    gridPoints.SetCellValue(ixRow, TVE, string.Empty);
                    gridPoints.SetCellValue(ixRow, FE,  string.Empty);
                    gridPoints.SetCellValue(ixRow, RCF, string.Empty);
                }
            }

            // Set grid bindings depending on whether we're editing a test-level or test run tolerance
            //
            object oDataSource = SelectedTestRun ?? (object)PmuTest;
            // Editable only when no run is selected and the constraint is Custom; for example,
            // with a run selected and a Custom constraint, the cells bind to the run's
            // TVETolerance but stay read-only.
            bool bReadOnly = (SelectedTestRun != null) || (PmuTest.ToleranceConstraint != EPmuParmConstraint.Custom);
            // The Standard* properties are bound only when the test itself is the source and it
            // uses a non-Custom constraint.
            if ((oDataSource == PmuTest) && (PmuTest.ToleranceConstraint != EPmuParmConstraint.Custom))
            {
                gridPoints.SetDecimalBinding(ixRowResult, TVE, this, null, oDataSource, "StandardTVETolerance", sFormatPercent);
                gridPoints.SetDecimalBinding(ixRowResult, FE,  this, null, oDataSource, "StandardFETolerance", sFormatHz);
                gridPoints.SetDecimalBinding(ixRowResult, RCF, this, null, oDataSource, "StandardRFETolerance", sFormatHzPerSec);
            }
            else 
            {
                gridPoints.SetDecimalBinding(ixRowResult, TVE, this, null, oDataSource, "TVETolerance", sFormatPercent);
                gridPoints.SetDecimalBinding(ixRowResult, FE,  this, null, oDataSource, "FETolerance", sFormatHz);
                gridPoints.SetDecimalBinding(ixRowResult, RCF, this, null, oDataSource, "RFETolerance", sFormatHzPerSec);
            }
            // Tolerances are read-only when a test run is selected or the test uses a standard tolerance
            gridPoints.SetCellReadOnly(ixRowResult, TVE, bReadOnly);
            gridPoints.SetCellReadOnly(ixRowResult, FE,  bReadOnly);
            gridPoints.SetCellReadOnly(ixRowResult, RCF, bReadOnly);
        }

        /// <summary>
        /// Returns an index into PassFailImageList, relying on the EPassFail value matching the
        /// image position.
        /// </summary>
        private int PassFailImage(int ixResult, TestRunPMU oTestRun, EPassFail eHistory, EPassFail eCurrent)
        {
            if (IsHistory)
            {
                // In history mode the stored verdict is shown as is.
                return (int)eHistory;
            }
            // IsEvaluated is queried with the index one below the row's point index, so point 2
            // checks IsEvaluated(1, run).
            if (!PmuTest.IsEvaluated(ixResult - 1, oTestRun))
                return 0;  // None
            return (int)eCurrent;
        }

        private ResultInfoPMU GetPMUResult(TestRunPMU oTestRun, int ixPoint, double dfValue)
        {
            if ((oTestRun == null) || (ixPoint < 0) || (oTestRun.TestPointResults == null))
                return null;

            List<TestPointResult> olsResults = oTestRun.TestPointResults;
            // Results are hidden entirely when IsShowingResult is false, even if the run has them.
            if (!IsShowingResult)
                return null;

            // Point 0 is always matched by position, even outside history mode.
            if (m_bIsHistoryUsage || (ixPoint == 0))  //test points are sorted in test run, so use index, which is necessary for history when point value could have changed from what is stored in result
            {
                return ixPoint < olsResults.Count ? (ResultInfoPMU)olsResults[ixPoint].PrimaryResult : null;
            }
            else
            {
                foreach (TestPointResult oPointResult in olsResults)
                {
                    ResultInfoPMU oPmuResult = (ResultInfoPMU)oPointResult.PrimaryResult;
                    // Matching uses exact double equality on Value, and the first matching result
                    // wins.
                    if ((oPmuResult != null) && (oPmuResult.Value == dfValue))
                    {
                        return oPmuResult;
                    }
                }
            }

            return null;
        }

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Create the undo action
            bool bToleranceChange = (sDataMember == "TVETolerance") || (sDataMember == "FETolerance") || (sDataMember == "RFETolerance");
            // The action captures the grid cell, its binding and the old value, and it is handed
            // to DoAction before the model is notified.
            UndoRedoAction oUndoRedoAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
            DoAction(oUndoRedoAction);

            // Handle change in tolerance from test to test run, or from one standard to another
            NotifyModelChanged(bToleranceChange);
        }

        #region Private

		/// <summary>
		/// Initialize the test point grid.
		/// </summary>
		private void InitializeGrid()
		{
			gridPoints.BeginUpdate();

            //setup grid control
            gridPoints.HideRows[0] = gridPoints.HideCols[0] = true;
            var colWidths = gridPoints.ColWidths;
            // The three pass/fail columns take the preferred button-cell width, overriding the
            // designer's 22-pixel widths.
            colWidths[PF1] =
            colWidths[PF2] =
            colWidths[PF3] = StylePreferences.GridButtonCellWidth;
            // The banner and both header rows are frozen so they stay visible while the point rows
            // scroll.
            gridPoints.Rows.FrozenCount = 
            gridPoints.HeaderRowCount = 3;
            gridPoints.UseNewLayoutApproach = true;

            gridPoints.EndUpdate(true);
		}

        private void InitializeLiterals()
        {
            // These calls overwrite the designer's placeholder texts with localized strings, using
            // the same row and column positions.
            gridPoints[1, 1].Text = SR.PmuTestPoints_Title;
            gridPoints[2, 2].Text = SR.PmuTestPoints_TestValue;
            gridPoints[2, 3].Text = SR.PmuTestPoints_TestResults;
            gridPoints[3, 3].Text = SR.PmuTestPoints_TVE;
            gridPoints[3, 5].Text = SR.PmuTestPoints_FreqError;
            gridPoints[3, 7].Text = SR.PmuTestPoints_ROCOF;
            // This runs at load time, before any resync, so RowCount - 1 is the designer's
            // tolerances row 8.
            gridPoints[gridPoints.RowCount - 1, 2].Text = SR.PmuTestPoints_Tolerances;
        }

        private void DoLayout()
        {
            // Fitting is skipped until the grid exists, since OnLayout can run while
            // InitializeComponent is still building it.
            if (gridPoints != null && gridPoints.UseNewLayoutApproach)
            {
                // The available size subtracts the grid's offset; a 667x221 control with the grid
                // at (3,0) gives 664x221.
                Size oSize = new Size(ClientRectangle.Width - gridPoints.Left,
                    ClientRectangle.Height - gridPoints.Top);
                gridPoints.FitExactWithinSize(oSize);
            }
        }
        
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released, and only on an explicit dispose.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Defines the fixed skeleton that ResyncGridToModel later fills: 8 columns, covered header
		/// ranges, read-only value columns and a tolerances row between two invisible spacer rows.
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
            this.gridPoints = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPoints
            // 
            this.gridPoints.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridPoints.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell;
            this.gridPoints.ColCount = 8;
            this.gridPoints.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 167),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 22)});
            this.gridPoints.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 3, 8)});
            this.gridPoints.DefaultColWidth = 100;
            this.gridPoints.DefaultRowHeight = 23;
            this.gridPoints.ForceGridToExactSize = false;
            this.gridPoints.ForceVerticalFitToParent = false;
            this.gridPoints.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridPoints.HighlightFrozenLine = false;
            this.gridPoints.HMargin = 10;
            this.gridPoints.HorizontalThumbTrack = true;
            this.gridPoints.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.gridPoints.HScrollPixel = true;
            this.gridPoints.Location = new System.Drawing.Point(3, 0);
            this.gridPoints.MaxRows = -1;
            this.gridPoints.Name = "gridPoints";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(1, 3);
            gridRangeStyle1.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
            gridRangeStyle3.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle5.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle7.StyleInfo.Text = "${0} PMU Test Points";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "#";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Test Value";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Test Results";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle11.StyleInfo.Text = "$Total Vector Error (TVE)";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle12.StyleInfo.Text = "$Frequency Error";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$Rate of Change of Frequency (ROCOF)";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle14.StyleInfo.BaseStyle = "";
            gridRangeStyle14.StyleInfo.Text = "";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle15.StyleInfo.Text = "";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
            gridRangeStyle16.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle18.StyleInfo.Text = "$Tolerances";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 3);
            gridRangeStyle19.StyleInfo.BaseStyle = "Standard";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 5);
            gridRangeStyle20.StyleInfo.BaseStyle = "Standard";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 7);
            gridRangeStyle21.StyleInfo.BaseStyle = "Standard";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(9);
            gridRangeStyle22.StyleInfo.BaseStyle = "Invisible";
            this.gridPoints.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle22});
            this.gridPoints.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnMouseMove | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSiblingsProportionally)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IncludeHeaders)));
            this.gridPoints.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridPoints.RowCount = 9;
            this.gridPoints.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 3)});
            this.gridPoints.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
            this.gridPoints.Size = new System.Drawing.Size(645, 212);
            this.gridPoints.SizingParent = this;
            this.gridPoints.SmartSizeBox = false;
            this.gridPoints.TabIndex = 5;
            this.gridPoints.ThemesEnabled = true;
            this.gridPoints.UseNewLayoutApproach = true;
            this.gridPoints.UseRightToLeftCompatibleTextBox = true;
            this.gridPoints.VerticalThumbTrack = true;
            this.gridPoints.VMargin = 10;
            this.gridPoints.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.gridPoints.VScrollPixel = true;
            this.gridPoints.WatermarkString = null;
            this.gridPoints.WrapByColumns = false;
            // 
            // PmuTestPointsGrid
            // 
            this.Controls.Add(this.gridPoints);
            this.Name = "PmuTestPointsGrid";
            this.Size = new System.Drawing.Size(667, 221);
            ((System.ComponentModel.ISupportInitialize)(this.gridPoints)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single grid that every method in this control reads and rebuilds.
        /// </summary>
        private BoundGrid gridPoints;
    }
}
