/*
 * Shows one harmonics test point as a fixed-layout grid inside a user control. The layout has a
 * banner row, two header rows, a data row (expected operation and value, measured operation, value
 * and diff, a pass/fail image, minus/plus tolerance, severity) and a row for the tolerance type.
 * SetConditions attaches a test and an optional test run. ResyncGridToModel then binds each data
 * cell either to the test's expected value (template or current use) or to the run's first result
 * (history use). CellChanged reacts to edits: in history use it re-evaluates results, and for
 * tolerance changes outside history use it updates the test's tolerance. It then reports through
 * NotifyModelChanged. State is shared with the base class through m_oGrid, m_oTest, m_oTestRun and
 * m_cResults.
 */
namespace Obsaro.F6.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Obsaro.F6.Model;
    using Obsaro.UI.Grid;
    using Obsaro.Util;

    using Syncfusion.Windows.Forms.Grid;

    /// <summary>
    /// Point Grid used for Operation Tests in the Drive Test Point Template.
    /// </summary>
    public class HarmonicsPointGrid : PointsGridBase
    {
        /// <summary>
        /// Row indices into grid1; row 0 is hidden, so the first visible row is 1.
        /// </summary>
        private const int BNR = 1; private const int HD2 = 2; private const int HD3 = 3; private const int DATP = 4; private const int TYPR = 5;
        /// <summary>
        /// Column indices; some share a number on different rows (TITL and EXOP are both 1, TYPL
        /// matches TOLM at 9, TYPC matches SEVR at 11).
        /// </summary>
        private const int TITL = 1; private const int EXOP = 1; private const int EXPV = 2; private const int ACOP = 4; 
        private const int ACTV = 5; private const int DIFF = 6; private const int PF = 7; private const int TOLM = 9; 
        private const int TOLP = 10; private const int SEVR = 11; private const int TYPL = 9; private const int TYPC = 11;

        private IContainer components;
        private BoundGrid grid1;

        public int PreferredHeight
        {
            // Adds a 20-pixel margin below the grid's exact height; for example Top 5 and
            // ExactHeight 150 give 175.
            get { return 20 + grid1.Top + grid1.ExactHeight; }
        }

        public int PreferredWidth
        {
            get { return 20 + grid1.Left + grid1.ExactWidth; }
        }

        public bool ShowResults { get; set; }

        protected override int NumPoints
        {
            // The grid shows a single point, so results are always read at index 0.
            get { return 1; }
        }

        public HarmonicsPointGrid()
        {
            // Must run first, because the following calls write into grid1, which this creates.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            // Aliases the base class's grid field to grid1 so base helpers and SetupExpectedCell
            // act on the same control.
            m_oGrid = grid1;

            grid1.SizeChanged += grid_SizeChanged;
        }

        public void ResyncGrid()
        {
            ResyncToModel();
        }

        public void SetConditions(TestRun oTestRun, HarmonicsTest oTest)
        {
            // Passing the same run and test again keeps the cached results and skips
            // EnsureTestConditions.
            if (m_oTestRun != oTestRun || m_oTest != oTest)
            {
                m_oTestRun = oTestRun;
                m_oTest = oTest;
                // Cleared first so a null run leaves no stale results from an earlier run.
                m_cResults = null;
                if (m_oTestRun != null)
                {
                    oTest.EnsureTestConditions(m_oTestRun);
                    m_cResults = m_oTestRun.TestPointResults;
                }
            }

            // Precedence is a || (b && c): with a run in history use this is false, so the banner
            // names the run; outside history it is true unless the overlay preference is on and
            // the run has a real timestamp.
            bool isExpectedOnly = m_oTestRun == null || !m_bIsHistoryUsage
                && (!TestPlanBase.SessionF6Preferences.OverlayLatestResult || m_oTestRun.TimeStamp_utc == DateTime.MinValue);

            // Cell (1,1) is the merged banner across columns 1–11.
            grid1.SetCellValue(1, 1, isExpectedOnly
                ? LocalizedStrings.SR.TestPointGrid_TestPoint
                : LocalizedStrings.SR.TestPointGrid_ResultOf(m_oTestRun.TimestampString_Local));

            // always hide footnote on initial conditions
            m_bHideValuesChangedFootnote = true;
            UpdateChangeFootnoteVisibility(m_oGrid);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Repeats the constructor's grid and literal setup once the control loads, before
            // expanding the banners.
            InitializeGrid();
            InitializeLiterals();
            grid1.ExpandTableBanners();

            // The 5-pixel offset matches the 5-pixel right margin added in grid_SizeChanged.
            grid1.Location = new Point(5, 5);
        }

        private void grid_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the control sized to the grid; a grid with Right 605 and Bottom 150 gives
            // Width 610 and Height 175.
            Width = 5 + grid1.Right;
            Height = 25 + grid1.Bottom;
        }

        protected override void ResyncToModel()
        {
            // Delegates to the base class's single-grid resync for grid1.
            base.ResyncSingleGridToModel(grid1, true);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Five rows leave the designer's sixth row out of the grid.
            m_oGrid.RowCount = 5;
            m_oGrid.FooterRowCount = 0;

            // Without a test, or in history use without a run, only the static headers remain.
            if (m_oTest == null || (IsHistory && m_oTestRun == null))
                return;

            HarmonicsTest oHarmonicsTest = (HarmonicsTest)m_oTest;
            ExpectedValue oExpected = oHarmonicsTest.ExpectedValue;
            TestPointResult oResult = m_oTestRun == null ? null : m_oTestRun.TestPointResults[0];
            // Null when the primary result is not a ResultInfoValue, which then switches the grid
            // back to showing expected values.
            ResultInfoValue oResultInfo = oResult == null ? null : oResult.PrimaryResult as ResultInfoValue;

            bool bIsCurrent = !IsHistory || oResultInfo == null;
            bool bNoHistExp = bIsCurrent && oExpected == null;
            // Short-circuiting skips the dereference when oExpected is null, since bNoHistExp is
            // then true.
            bool bHasFormula = bIsCurrent && !bNoHistExp && oExpected.Value.HasFormula;
            // Formula-driven values are never editable, even in a writable grid.
            bool bFormulaReadOnly = ReadOnly | bHasFormula;
            EResultExpected eOperation = SetupExpectedOperation(DATP, EXOP, 0, bNoHistExp, bIsCurrent, bFormulaReadOnly, false, oExpected, oResultInfo);
            SetupExpectedCell(DATP, EXPV, 0, this, oExpected, oResultInfo);
            // The tolerance type binds to the run in history use and to the expected value
            // otherwise.
            object oData = IsHistory ? (object)m_oTestRun : oHarmonicsTest.ExpectedValue;
            grid1.SetEnumBinding(TYPR, TYPC, this, null, oData, "ToleranceType", CysaRo.CysaRo.Localizer, typeof(ETolerance), null,
                ETolerance.Percent, ETolerance.Undefined, ETolerance.PercentOfValue);//end tolerance type stuff

            // Header labels follow the test's tolerance type even in history use: Min/Max for
            // MinMax, Minus/Plus for all other types.
            if (oHarmonicsTest.ExpectedValue.ToleranceType == ETolerance.MinMax)
            {
                grid1.SetCellValue(HD3, TOLM, LocalizedStrings.SR.TestPointsGrid_Min);
                grid1.SetCellValue(HD3, TOLP, LocalizedStrings.SR.TestPointsGrid_Max);
            }
            else //Absmin %
            {
                grid1.SetCellValue(HD3, TOLM, LocalizedStrings.SR.TestPointsGrid_Minus);
                grid1.SetCellValue(HD3, TOLP, LocalizedStrings.SR.TestPointsGrid_Plus);
            }

            // Tolerance bounds are bound and editable only when the expected operation is None;
            // otherwise they are blanked and disabled.
            if (eOperation == EResultExpected.None)
            {
                object oRes = bIsCurrent ? (Object)oExpected.Tolerance : (Object)oResultInfo;
                // The format shows one to three decimals with a literal percent sign, because the
                // escaped % does not scale by 100; 2.5 shows as "2.5%" and 12.3456 as "12.346%".
                grid1.SetDecimalBinding(DATP, TOLM, this, null, oRes, "Minus", "0.0##\\%");
                grid1.SetDecimalBinding(DATP, TOLP, this, null, oRes, "Plus", "0.0##\\%");
                if (!bIsCurrent)
                {
                    // The final flag is true for the minus cell and false for the plus cell; both
                    // compare the run's AbsMinTolerance with its original.
                    SetResultsChangedCue(grid1, DATP, TOLM, m_oTestRun,
                        oResultInfo.IsToleranceChanged(m_oTestRun.AbsMinTolerance, m_oTestRun.OriginalAbsMinTolerance, 0, true));
                    SetResultsChangedCue(grid1, DATP, TOLP, m_oTestRun,
                        oResultInfo.IsToleranceChanged(m_oTestRun.AbsMinTolerance, m_oTestRun.OriginalAbsMinTolerance, 0, false));
                }
                grid1.SetCellDisabled(DATP, TOLM, false);
                grid1.SetCellDisabled(DATP, TOLP, false);
                // Both bounds are validated between 0 and 100.
                grid1.SetMinValidation(DATP, TOLM, LocalizedStrings.SR.TestPointsGrid_Tolerance, string.Empty, 0);
                grid1.SetMinValidation(DATP, TOLP, LocalizedStrings.SR.TestPointsGrid_Tolerance, string.Empty, 0);
                grid1.SetMaxValidation(DATP, TOLM, LocalizedStrings.SR.TestPointsGrid_Tolerance, string.Empty, 100.0);
                grid1.SetMaxValidation(DATP, TOLP, LocalizedStrings.SR.TestPointsGrid_Tolerance, string.Empty, 100.0);
            }
            else
            {
                grid1.SetCellValue(DATP, TOLM, string.Empty);
                grid1.SetCellValue(DATP, TOLP, string.Empty);
                grid1.SetCellDisabled(DATP, TOLM, true);
                grid1.SetCellDisabled(DATP, TOLP, true);
            }//end tolerance value

            // Severity comes from the result in history use and from the expected value otherwise;
            // a null source leaves the cell blank.
            oData = IsHistory ? (Object)oResultInfo : (Object)oExpected;
            if (oData == null)
            {
                grid1.SetCellValue(DATP, SEVR, string.Empty);
            }
            else
            {
                grid1.SetEnumBinding(DATP, SEVR, this, null, oData, "Severity", F6Shared.Localizer, typeof(ESeverity), "SHORT", ESeverity.Undefined);
            } //end severity

            double dError = 0.0;
            // PassFailImage also writes the computed error into dError, which the Diff cell shows
            // outside history use.
            m_oGrid.SetImageIndex(DATP, PF, PassFailImage(oResultInfo, oExpected, false, ref dError));
            if (oResultInfo == null)
            {
                // Without a result, the operation and diff columns show "*" and the value stays
                // blank.
                grid1.SetCellValue(DATP, ACOP, "*");
                grid1.SetCellValue(DATP, ACTV, string.Empty);
                grid1.SetCellValue(DATP, DIFF, "*");
            }
            else
            {
                grid1.SetCellValue(DATP, ACOP, F6Shared.Localizer.EnumString(typeof(EResultOperation), oResultInfo.Operation));
                // Only a plain Operation result has a numeric value and difference; other
                // operations show their symbol text and an empty diff.
                if (oResultInfo.Operation == EResultOperation.Operation)
                {
                    grid1.SetCellValue(DATP, ACTV, oResultInfo.Actual, "0.0##\\%");
                    grid1.SetCellValue(DATP, DIFF, IsHistory ? oResultInfo.Error : dError, "0.0##\\%");
                }
                else
                {
                    grid1.SetCellValue(DATP, ACTV, F6Shared.Localizer.EnumString(typeof(EResultOperation), oResultInfo.Operation, "SYMB"));
                    grid1.SetCellValue(DATP, DIFF, string.Empty);
                }
            }//end actual

            // Measured columns 4–6 of the data row are read-only in every mode.
            grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(DATP, ACOP, DATP, DIFF));

            SetupValuesChangedFootnote(grid1, this, m_oTestRun, BNR, ACOP);
        }

        // initializes and binds cell for Expected value
        protected void SetupExpectedCell(int ixRow, int ixCol, int ixPoint, ICellChangeListener oListener, ExpectedValue oExpected, ResultInfoValue oResult)
        {
            // Mirrors the flags in ResyncGridToModel but tests m_bIsHistoryUsage instead of
            // IsHistory.
            bool bIsCurrent = !m_bIsHistoryUsage || oResult == null; // always display as current for model (Template) grid
            bool bNoHistExp = bIsCurrent && oExpected == null;
            bool bHasFormula = bIsCurrent && !bNoHistExp && oExpected.Value.HasFormula;

            // The effective operation is None when there is no expected value, the expected's
            // operation in current mode, and the result's ExpectedOperation in history. If that
            // operation is not None and there is no formula, the cell shows a read-only "*" and
            // stays unbound.
            if (((bNoHistExp ? EResultExpected.None : bIsCurrent ? oExpected.Operation : oResult.ExpectedOperation) != EResultExpected.None) && !bHasFormula)
            {
                m_oGrid.SetCellValue(ixRow, ixCol, "*");//defaults is "*" or string.Empty; based first on operation and then on formula
                m_oGrid.SetCellReadOnly(ixRow, ixCol, true);             
                return;
            }
            if (bNoHistExp) m_oGrid.SetCellValue(ixRow, ixCol, string.Empty);

            string sFormat = "0.0##\\%";
            var oContext = (Object)(bIsCurrent ? "ExpectedValue" : "ExpectedValue");
            var oExpectedObj = (Object)(bIsCurrent ? (Object)oExpected : oResult);
            // Current mode binds ExpectedValue.Value; history binds the result's Expected.
            string sDataMember = bIsCurrent ? "Value" : "Expected";

            if (bIsCurrent) m_oGrid.SetDecimalBinding(ixRow, ixCol, oListener, oContext, oExpectedObj, sDataMember, sFormat);
            else
            {
                m_oGrid.SetDecimalBinding(ixRow, ixCol, oListener, oContext, oExpectedObj, sDataMember, sFormat);
                // Marks the cell when the result's Expected no longer equals its OriginalExpected.
                SetResultsChangedCue(m_oGrid, ixRow, ixCol, m_oTestRun, !(oResult.Expected == oResult.OriginalExpected));                
            }
            // Read-only only in history use without a result; otherwise editability follows the
            // binding.
            m_oGrid.SetCellReadOnly(ixRow, ixCol, m_bIsHistoryUsage && oResult == null);
        }

        public override void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, Object oDataSource, string sDataMember, Object oTag, Object oNewValue, Object oOldValue)
        {
            // The first switch runs for every edit; the second is skipped when the grid is
            // read-only, but the notification still goes out.
            bool bNotifyModelChanged = false;

            switch (sDataMember)
            {
                case "Operation":
                case "ExpectedOperation":
                case "Minus":
                case "Plus":
                    // History edits re-evaluate point 0 against the run's AbsMinTolerance.
                    if (IsHistory && m_cResults != null)
                    {
                        EvaluateResult(GetResult(0), m_oTestRun.AbsMinTolerance, 0);                        
                    }
                    bNotifyModelChanged = true;
                    break;

                case "ToleranceType":   // always Global
                case "AbsMinTolerance": // Per Point | Global
                    if (IsHistory)
                    {
                        // Tolerance type and AbsMinTolerance can apply to all points, so every
                        // result is re-evaluated.
                        for (int ixPt = 0; ixPt < m_cResults.Count; ixPt++)
                        {
                            EvaluateResult(GetResult(ixPt), m_oTestRun.AbsMinTolerance, 0);
                        }
                    }
                    else 
                    {
                        ((HarmonicsTest)m_oTest).UpdateTolerance();
                    } 
                    bNotifyModelChanged = true;
                    break;

                case BTN_REVERT: // revert current to original
                    // Restores point 0's history values to their originals.
                    RevertHistoryToOriginals(0);
                    bNotifyModelChanged = true;
                    break;

                default: break;
            }

            if (ReadOnly)
            {
                NotifyModelChanged(bNotifyModelChanged);
                return;
            }

            switch (sDataMember)
            {
                case "Minus":
                case "Plus":
                    bNotifyModelChanged = true;
                    break;
                case "Expected":
                case "Value":
                case "Severity":
                    // Changes to expected value or severity re-evaluate point 0 in history use.
                    if (IsHistory && m_cResults != null)
                    {
                        EvaluateResult(GetResult(0), m_oTestRun.AbsMinTolerance, 0);
                    }
                    bNotifyModelChanged = true;
                    break;
                default: break;
            }
            NotifyModelChanged(bNotifyModelChanged);
        }

        protected override TestPointResult GetPoint(int ixPoint)
        {
            // Passes the first harmonic's current Percent value; this needs at least one harmonic
            // on the test.
            return GetPoint((HarmonicsTest)m_oTest, m_cResults, ixPoint, true, ((HarmonicsTest)m_oTest).Harmonics[0].Percent.CurrentValue);
        }

        private void InitializeGrid()
        {
            // Batches the style changes until EndUpdate.
            grid1.BeginUpdate();
            grid1.SetTextTrimming(StringTrimming.EllipsisWord, false, GridRangeInfo.Cells(HD2, EXOP, HD2, SEVR));
            // The pass/fail cell in the data row uses the shared pass/fail image list.
            grid1.MakeImageCells(GridRangeInfo.Cell(DATP, PF), GeneralImagesHelper.PassFailImageList, -1);
            // Hides the row and column header at index 0.
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.RowSelectionMode = EGridRowSelectionMode.Disabled; // ensures no line selection
            // Overrides the false value set in InitializeComponent.
            grid1.ForceGridToExactSize = true; // sets exact height and width

            //set the background color.
            grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;

            grid1.EndUpdate();
        }

        private void InitializeLiterals()
        {
            // Overwrites each "$"-prefixed placeholder text from InitializeComponent with a
            // localized string.
            grid1.SetCellValue(BNR, TITL, LocalizedStrings.SR.TestPointsGrid_TestPoints);
            grid1.SetCellValue(HD2, EXOP, LocalizedStrings.SR.TestPointsGrid_Expected);
            grid1.SetCellValue(HD2, TOLM, LocalizedStrings.SR.TestPointsGrid_Tolerance);
            grid1.SetCellValue(HD2, ACOP, LocalizedStrings.SR.TestPointsGrid_Measured);

            grid1.SetCellValue(HD3, EXOP, LocalizedStrings.SR.TestPointsGrid_Op);
            grid1.SetCellValue(HD3, EXPV, LocalizedStrings.SR.TestPointsGrid_HarmonicValue);
            grid1.SetCellValue(HD3, ACOP, LocalizedStrings.SR.TestPointsGrid_Op);
            grid1.SetCellValue(HD3, ACTV, LocalizedStrings.SR.TestPointsGrid_HarmonicValue);
            grid1.SetCellValue(HD3, DIFF, LocalizedStrings.SR.TestPointsGrid_Diff);
            grid1.SetCellValue(HD3, TOLM, LocalizedStrings.SR.TestPointsGrid_Minus);
            grid1.SetCellValue(HD3, TOLP, LocalizedStrings.SR.TestPointsGrid_Plus);
            grid1.SetCellValue(HD3, SEVR, LocalizedStrings.SR.TestPointsGrid_Severity);
            grid1.SetCellValue(TYPR, TYPL, LocalizedStrings.SR.TestPointsGrid_Type);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: 11 columns and 6 rows, with merged ranges for the banner and group
        /// headers. Columns 3 and 7–8, parts of row 5, and row 6 use the Invisible style. Row 3 is
        /// 30 pixels high to fit the column headings.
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
            this.grid1 = new BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            this.grid1.ActivateCurrentCellBehavior = GridCellActivateAction.DblClickOnCell | GridCellActivateAction.SelectAll;
            this.grid1.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.AllowDrillthrough;
            this.grid1.ColCount = 11;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[]
            {
                new GridColWidth(0, 35),
                new GridColWidth(1, 65),
                new GridColWidth(2, 80),
                new GridColWidth(3, 5),
                new GridColWidth(4, 55),
                new GridColWidth(5, 80),
                new GridColWidth(6, 70),
                new GridColWidth(7, 23),
                new GridColWidth(8, 5),
                new GridColWidth(9, 60),
                new GridColWidth(10, 60),
                new GridColWidth(11, 79)
            });
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[]
            {
                GridRangeInfo.Cells(2, 4, 2, 7),
                GridRangeInfo.Cells(2, 1, 2, 2),
                GridRangeInfo.Cells(3, 6, 3, 7),
                GridRangeInfo.Cells(2, 9, 2, 11),
                GridRangeInfo.Cells(1, 1, 1, 11),
                GridRangeInfo.Cells(5, 9, 5, 10)
            });
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = GridRangeInfo.Col(3);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = GridRangeInfo.Cols(7, 8);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$Test Point Details";
            gridRangeStyle4.Range = GridRangeInfo.Cell(2, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Expected";
            gridRangeStyle5.Range = GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Measured Results";
            gridRangeStyle6.Range = GridRangeInfo.Cell(2, 9);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Tolerance";
            gridRangeStyle7.Range = GridRangeInfo.Cell(3, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle7.StyleInfo.Text = "$Op";
            gridRangeStyle8.Range = GridRangeInfo.Cell(3, 2);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle8.StyleInfo.Text = "$Harmonic Amplitude*";
            gridRangeStyle9.Range = GridRangeInfo.Cell(3, 4);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle9.StyleInfo.Text = "$Op";
            gridRangeStyle10.Range = GridRangeInfo.Cell(3, 5);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle10.StyleInfo.Text = "$Harmonic Amplitude*";
            gridRangeStyle11.Range = GridRangeInfo.Cell(3, 6);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle11.StyleInfo.Text = "$Diff";
            gridRangeStyle12.Range = GridRangeInfo.Cell(3, 9);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle12.StyleInfo.Text = "$Minus";
            gridRangeStyle13.Range = GridRangeInfo.Cell(3, 10);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$Plus";
            gridRangeStyle14.Range = GridRangeInfo.Cell(3, 11);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle14.StyleInfo.Text = "$Severity";
            gridRangeStyle15.Range = GridRangeInfo.Cells(5, 1, 5, 2);
            gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle16.Range = GridRangeInfo.Cells(5, 4, 5, 6);
            gridRangeStyle16.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle17.Range = GridRangeInfo.Cell(5, 9);
            gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Type";
            gridRangeStyle18.Range = GridRangeInfo.Row(6);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            this.grid1.RangeStyles.AddRange(new GridRangeStyle[]
            {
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
                gridRangeStyle18
            });
            this.grid1.ResizeColsBehavior = ((GridResizeCellsBehavior.LimitMinRowHeightToMinPreferred | GridResizeCellsBehavior.ResizeAll)
                | GridResizeCellsBehavior.ResizeSyncronized);
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 6;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[]
            {
                new GridRowHeight(0, 21),
                new GridRowHeight(3, 30)
            });
            this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeVisibleCellsOnly;
            this.grid1.Size = new System.Drawing.Size(630, 170);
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
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "HarmonicsPointGrid";
            this.Size = new System.Drawing.Size(651, 173);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
