/*
 * Drives a points grid for a generic response test. It rebuilds the rows between a header area and
 * an optional footer from the test model, binds point, expected and actual cells, and turns grid
 * interaction into model changes and events. A subclass calls HookGridEvents first to store the
 * grid and its row and column anchors, then uses ResyncTestPointsGrid, ResyncTestPointsFooter and
 * the Setup*Cell helpers to rebuild the view. Live editing reads the outer test, while history
 * display reads the inner test and the result list that SetConditions takes from a test run;
 * m_bIsHistoryUsage picks between them throughout. SelectRow and m_bIgnoreRowChange keep selection
 * made in code from raising SelectionChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using CysaRo.Util;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Units;

namespace Obsaro.F6.UI
{
	/// <summary>
	/// Every member reaches the grid through m_oGrid, so HookGridEvents must run before any resync
	/// or selection call.
	/// </summary>
	public class GRTPointsGridBase : PointsGridBase
	{
		/// <summary>
		/// Call this after hooking the grid events to do grid-specific configuration
		/// </summary>
        protected void HookGridEvents(BoundGrid oGrid, int ixRow1stPoint, int ixRowSortHeaderCell, int ixColSortHeaderCell)
		{
			// Stores the grid and the anchors that every later call relies on; the grid must be a
			// StyledGrid or the casts here and elsewhere throw.
			m_oGrid = oGrid;
			m_ixRow1stPoint = ixRow1stPoint;
            m_ixRowSortHeaderCell = ixRowSortHeaderCell;
            m_ixColSortHeaderCell = ixColSortHeaderCell;
			
			((StyledGrid) m_oGrid).SelectedRowChanged += new SelectedRowChangedEventHandler(grid_SelectedRowChanged);

            // A sort header row of zero or below means the grid has no sort cell, so clicks are
            // not hooked and grid_CellClick never runs.
            if(ixRowSortHeaderCell > 0)
                m_oGrid.CellClick += new GridCellClickEventHandler(grid_CellClick);
        }

        /// <summary>
        /// True for tests whose result rows carry fixed labels: angle, induction pickup and V/Hz
        /// ramps, and asynchronous tests. ResyncTestPointsGrid keeps the value column visible for
        /// these even without a multiple point list.
        /// </summary>
        protected bool HasSpecialResults
        {
            get
            {
                return m_oOuterGRT.RampMode == ERampMode.Angle ||
                       m_oOuterGRT.RampMode == ERampMode.IndPickup ||
                       m_oOuterGRT.RampMode == ERampMode.VperHz ||
                       m_oOuterGRT.ResponseTest is ResponseTestAsynch;
            }
        }

        /// <summary>
        /// Utility method to clear grid point rows and resync to model
        /// </summary>
        protected void ResyncTestPointsGrid(int ixColAddBtn, int ixValCol, int ixRowCol, int ixlColDelBtn)
        {
            // Cuts the grid back to the header rows. Syncfusion row indices run from 0 to
            // RowCount, so a first point row of 3 leaves RowCount at 2, and adding 4 points makes
            // it 6, with the points in rows 3 to 6. The footer is dropped too, so
            // ResyncTestPointsFooter must run afterwards to add it back.
            m_oGrid.RowCount = m_ixRow1stPoint - 1;
            ((StyledGrid) m_oGrid).FooterRowCount = 0;
            // With no test, only the emptied header area remains.
            if(m_oOuterGRT == null)
                return;

            int icPoints = NumPoints;
            m_oGrid.RowCount += icPoints;
            // A non-null MultipleTestPoints list marks a test whose points the user edits. It
            // decides whether the value and row columns are visible, whether the add and drop
            // buttons appear, and whether rows can be selected.
            bool bIsMultiplePoints = m_oOuterGRT.ResponseTest.MultipleTestPoints != null;
            m_oGrid.HideCols[ixValCol] = !bIsMultiplePoints && !HasSpecialResults;
            if(ixRowCol >= 0)
                m_oGrid.HideCols[ixRowCol] = !bIsMultiplePoints;

            // The branches exclude each other and are checked in this order. An asynchronous test
            // in angle ramp mode therefore gets angle labels, and multiple point values are bound
            // only when no labelled mode applies.
            if (m_oOuterGRT.RampMode == ERampMode.Angle)
            {
                ResyncAngleLabels(m_ixRow1stPoint, ixValCol, icPoints);
            }
            else if(m_oOuterGRT.RampMode == ERampMode.IndPickup)
            {
                ResyncPickupLabels(m_ixRow1stPoint, ixValCol);
            }
            else if (m_oOuterGRT.ResponseTest is ResponseTestAsynch)
            {
                ResyncAsynchLabels(m_ixRow1stPoint, ixValCol);
            }
            else if (m_oOuterGRT.RampMode == ERampMode.VperHz)
            {
                ResyncVpHzRampLabels(m_ixRow1stPoint, ixValCol);
            }
            else if (bIsMultiplePoints)
            {
                ResyncMultipleTestPointValues(m_ixRow1stPoint, ixValCol);
                // Buttons are added only when a column index above zero is given and the grid is
                // editable. Each point row gets an add button and the row just above the first
                // point gets one too; each point row also gets a drop button in the last column.
                if(ixColAddBtn > 0 && !ReadOnly)
                {
                    m_oGrid.SetButtonBinding(m_ixRow1stPoint-1, ixColAddBtn, this, -1, ECustomCellModel.AddItemCellModel, "ADDPOINT");
                    for (int i = 0; i < icPoints; i++)
                    {
                        m_oGrid.SetButtonBinding(m_ixRow1stPoint + i, ixColAddBtn, this, -1, ECustomCellModel.AddItemCellModel, "ADDPOINT");
                        m_oGrid.SetButtonBinding(m_ixRow1stPoint + i, m_oGrid.ColCount, this, -1, ECustomCellModel.RemoveItemCellModel, "DROPPOINT");
                    }
                }
            }

            // Result cells are filled after the value column, for every point counted by
            // NumPoints.
            for (int ixPointAll = 0; ixPointAll < icPoints; ixPointAll++)
                ResyncResultRow(ixPointAll);

            // Move the selection highlight
            ((StyledGrid) m_oGrid).RowSelectionMode = bIsMultiplePoints ? EGridRowSelectionMode.Single : EGridRowSelectionMode.Disabled;
            // SelectedPointIndex is offset by the first point row; for example, point 2 with
            // points starting at row 3 selects row 5.
            if (bIsMultiplePoints && icPoints > 0)
                SelectRow(m_oOuterGRT.ResponseTest.SelectedPointIndex + m_ixRow1stPoint);
        }

        /// <summary>
        /// Live usage counts the outer test's result points. History counts the inner test's points
        /// when a test run supplied conditions, otherwise the stored results, and zero when there
        /// are none.
        /// </summary>
        protected override int NumPoints
        {
            get
            {
                if (!m_bIsHistoryUsage)
                    return m_oOuterGRT.ResponseTest.NumResultPoints;
                if (m_oInnerGRT != null)
                    return m_oInnerGRT.ResponseTest.NumResultPoints;
                if (m_cResults == null)
                    return 0;
                return m_cResults.Count;
            }
        }

        /// <summary>
        /// Change conditions due to ReportModelChanged() elsewhere, or showing history
        /// </summary>
        public void SetConditions(TestRun oTestRun, GenericResponseTest oOuterTest)
        {
            // State is reset only when the run or the test actually changes, so repeated calls
            // with the same pair keep the inner test and the result list. The footnote is hidden
            // on every call.
            if (m_oTestRun != oTestRun || m_oOuterGRT != oOuterTest)
            {
                m_oTestRun = oTestRun;
                m_oOuterGRT = oOuterTest;
                // Cleared before the lookup, so a run without conditions leaves no inner test from
                // a previous run.
                m_cResults = null;
                m_oInnerGRT = null;
                if (m_oTestRun != null)
                {
                    // The run's conditions come from EnsureTestConditions. Their test becomes the
                    // inner test, which history display reads for point counts, expected values
                    // and unit factors.
                    TestConditions oConditions = m_oOuterGRT.EnsureTestConditions(m_oTestRun);
                    m_cResults = m_oTestRun.TestPointResults;
                    if (oConditions != null)
                        m_oInnerGRT = (GenericResponseTest)oConditions.Test;
                }
                SetTitle();
            }
            m_bHideValuesChangedFootnote = true;
            this.UpdateChangeFootnoteVisibility(m_oGrid);
        }

        /// <summary>
        /// Used to turn description cell text pink if results don't match current test conditions (used by all grids/panels)
        /// </summary>
        protected void SetTestConditionsChangedCue(int ixStartCol, int ixEndCol, int ixTopHeaderRow)
        {
            // History grids never get the cue.
            if (IsHistory)
                return;

            bool bChangedConditions = false;
            // Conditions count as changed only when OverlayLatestResult is on and the run either
            // has no conditions or has conditions that differ from the outer test. Otherwise the
            // columns are set back to non-italic and the tip is cleared.
            if (m_oTestRun != null && TestPlanBase.SessionF6Preferences.OverlayLatestResult)
                bChangedConditions = m_oTestRun.TestConditions == null || !m_oOuterGRT.EqualTestConditions(m_oTestRun.TestConditions.Test);

            m_oGrid.SetCellItalic(bChangedConditions, GridRangeInfo.Cols(ixStartCol, ixEndCol));
            m_oGrid.SetCellTipText(ixTopHeaderRow, ixStartCol, bChangedConditions ? SR.TestPointsGrid_TestChanged_TT : "");
        }

        /// <summary>
        /// Used by multiple-point tests to resync point values to the grid
        /// </summary>
        protected void ResyncMultipleTestPointValues(int ixRow1stPoint, int ixValCol)
        {
            // Tap multiple display applies only to ResponseTestMultiple tests with TapMultiple
            // set. In history without an inner test it is turned off, because the tap value used
            // for the division below comes from the inner test.
            ResponseTestBase oResponseTest = m_oOuterGRT.ResponseTest;
            bool bIsTapMultiple = oResponseTest is ResponseTestMultiple && ((ResponseTestMultiple)oResponseTest).TapMultiple;
            if (m_bIsHistoryUsage && m_oInnerGRT == null)
                bIsTapMultiple = false;

            // NumPoints is read again on every pass, and in live usage MultipleTestPoints is
            // indexed with the same index. In history the count comes from the results, so the
            // outer test's point list is not read.
            for (int ixPoint = 0; ixPoint < NumPoints; ixPoint++)
            {
                int ixRow = ixRow1stPoint + ixPoint;
                // Live rows bind to the test point itself so edits flow back into the model;
                // history rows only get static values.
                TestPoint oPoint = m_bIsHistoryUsage ? null : m_oOuterGRT.ResponseTest.MultipleTestPoints[ixPoint];
                if (!m_bIsHistoryUsage)
                {
                    if (bIsTapMultiple)
                    {
                        // show as multiplier
                        m_oGrid.SetDecimalBinding(ixRow, ixValCol, this, null, oPoint, "Value", GetFormatString(oResponseTest.ValueType, true));
                    }
                    else
                    {
                        // show in PriSec formatting
                        m_oGrid.SetFormulaPriSecBinding(ixRow, ixValCol, this, null, oPoint, "Value", GridCellBinding.PriSecMode, false, null);
                    }
                }
                else if (m_cResults != null && ixPoint < m_cResults.Count && m_cResults[ixPoint] != null && m_cResults[ixPoint].PrimaryResult != null)
                {
                    // The stored result is cast to ResultInfoTestPointValue, so history results
                    // for these tests must be of that type.
                    double dValue = ((ResultInfoTestPointValue)m_cResults[ixPoint].PrimaryResult).Value;
                    // Dividing by the test-time tap turns the stored value into a multiple; for
                    // example, 10 at a tap of 5 shows as 2. Otherwise the value is scaled by the
                    // inner test's primary or secondary factor, and it stays unscaled when there
                    // is no inner test.
                    if(bIsTapMultiple)
                    {
                        // NOTE: relationship to tap multiple and test-time tap is guaranteed by the processing 
                        // code to follow
                        dValue /= ((ResponseTestMultiple)m_oInnerGRT.ResponseTest).RelayFunctionTapValue.CurrentValue;
                    }
                    else
                    {
                        // De-normalize test point value for display using unit conversion factor
                        if(m_oInnerGRT != null)
                            dValue *= m_oInnerGRT.Converters.TypeConverter(oResponseTest.ValueType).UnitsFactor(GridCellBinding.PriSecMode);
                    }
                    // The format appends either the tap multiple suffix or the units of the value
                    // type.
                    m_oGrid.SetCellValue(ixRow, ixValCol, dValue, GetFormatString(oResponseTest.ValueType, bIsTapMultiple));
                }
                else
                    m_oGrid.SetCellValue(ixRow, ixValCol, string.Empty);
            }
        }

        /// <summary>
        /// Ends any edit and parks the current cell at 0,0 before selecting. m_bIgnoreRowChange
        /// stays set meanwhile, so the resulting row change does not raise SelectionChanged through
        /// OnSelectionChanged.
        /// </summary>
        private void SelectRow(int ixRow)
        {
            // Select a row, but do it in a way that doesn't have any side-effects
            m_bIgnoreRowChange = true;
            ((StyledGrid)m_oGrid).CurrentCell.EndEdit();
            ((StyledGrid)m_oGrid).CurrentCell.MoveTo(0, 0);
            ((StyledGrid)m_oGrid).SelectRow(ixRow);
            m_bIgnoreRowChange = false;
        }

        /// <summary>
        /// Default expected values computed in actual units, but if recalc is 
        /// performed, a second time constant is computed which expects the
        /// native units of the timer.
        /// </summary>
        /// <param name="bIsAction"></param>
        /// <param name="bIsAngle"></param>
        protected void RecalcAsyncExpectedValues(bool bIsAction, bool bIsAngle)
        {
            // History works on the inner test, so it must exist there. The chosen test's response
            // test must be a ResponseTestAsynch or the cast throws.
            ResponseTestAsynch oTest = (ResponseTestAsynch)(m_bIsHistoryUsage ? m_oInnerGRT : m_oOuterGRT).ResponseTest;
            // Only a value edit changes the hold flag, not an action: editing the angle clears it
            // and editing anything else sets it. Action calls reuse the last choice.
            if (!bIsAction)
                m_bHoldAsyncTimeConstant = !bIsAngle;
            oTest.UpdateExpectedValues(m_bHoldAsyncTimeConstant);
        }

        protected void RecalcAsyncToleranceValues(bool bIsAction, bool bIsAngle, bool bIsMinus)
        {
            // Picks the test and applies the hold flag rule the same way as
            // RecalcAsyncExpectedValues, then passes bIsMinus through to the tolerance update.
            ResponseTestAsynch oTest = (ResponseTestAsynch)(m_bIsHistoryUsage ? m_oInnerGRT : m_oOuterGRT).ResponseTest;
            if (!bIsAction)
                m_bHoldAsyncTimeConstant = !bIsAngle;
            oTest.UpdateToleranceValues(m_bHoldAsyncTimeConstant, bIsMinus);
        }

        /// <summary>
        /// Bound to the impedance footer checkbox. When set, ResultType, SetupExpectedCell and
        /// SetupActualCell show amplitudes instead of currents or voltages.
        /// </summary>
        public bool ShowAmplitude
        {
            get;
            set;
        }

        /// <summary>
        /// Exposes the flag last set by the asynchronous recalc methods.
        /// </summary>
        public bool HoldAsyncTimeContant
        {
            get { return m_bHoldAsyncTimeConstant; }
        }

        public MultipleTestPointsRange PointsRange
        {
            get;
            set;
        }

        /// <summary>
        /// Maps between grid rows and point indices: with points from row 3, row 5 reads as 2 and
        /// any row above 3 reads as -1. Setting an index outside the accepted range selects row -1.
        /// Setting goes through SelectRow, so no SelectionChanged is raised.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedTestPointIndex
        {
            get
            {
                if (((StyledGrid)m_oGrid).SelectedRow < m_ixRow1stPoint)
                    return -1;
                return ((StyledGrid)m_oGrid).SelectedRow - m_ixRow1stPoint;
            }
            set
            {
                SelectRow(value >= 0 && value <= m_oGrid.RowCount - m_ixRow1stPoint ? value + m_ixRow1stPoint : -1);
            }
        }

        public void SetCharacteristic(object oCharacteristic)
        {
            // The stored characteristic is handed to SetExpected when a test point value changes
            // in HandleValueChange.
            m_oCurrentCharacteristic = oCharacteristic;
        }

        /// <summary>
        /// Labels the value column of the first result rows. The third label is set only when there
        /// are more than two points, and SetResultLabel also skips any row past NumPoints.
        /// </summary>
        protected void ResyncAngleLabels(int ixRow1stPoint, int ixValCol, int icPoints)
        {
            SetResultLabel(ixRow1stPoint, ixValCol, 0, SR.RampAngle_Lead);
            SetResultLabel(ixRow1stPoint, ixValCol, 1, SR.RampAngle_Lag);
            if(icPoints > 2)
                SetResultLabel(ixRow1stPoint, ixValCol, 2, SR.RampAngle_MTA);
        }

        protected void ResyncPickupLabels(int ixRow1stPoint, int ixValCol)
        {
            SetResultLabel(ixRow1stPoint, ixValCol, 0, SR.RampInd_Average);
            SetResultLabel(ixRow1stPoint, ixValCol, 1, SR.RampInd_Dropout);
            SetResultLabel(ixRow1stPoint, ixValCol, 2, SR.RampInd_Pickup);
        }

        protected void ResyncAsynchLabels(int ixRow1stPoint, int ixValCol)
        {
            SetResultLabel(ixRow1stPoint, ixValCol, 0, SR.Angle);
            SetResultLabel(ixRow1stPoint, ixValCol, 1, SR.Time);
        }

        protected void ResyncVpHzRampLabels(int ixRow1stPoint, int ixValCol)
        {
            SetResultLabel(ixRow1stPoint, ixValCol, 0, SR.PointsGridBase_LblVpH);
            SetResultLabel(ixRow1stPoint, ixValCol, 1, SR.PointsGridBase_LblV);
            SetResultLabel(ixRow1stPoint, ixValCol, 2, SR.PointsGridBase_LblF);
        }


        private void SetResultLabel(int ixRow1stPoint, int ixValCol, int ixPoint, string sLabel)
        {
            // Rows beyond the point count are skipped; for example, a pickup ramp with two points
            // gets only the Average and Dropout labels.
            if (ixPoint >= NumPoints)
                return;
            int ixRow = ixRow1stPoint + ixPoint;
            m_oGrid[ixRow, ixValCol].Text = sLabel;
        }

        /// <summary>
        /// Convert current settings to withpoint() and withonly() values
        /// </summary>
        protected void ConvertTestPoints()
        {
            // Assumes a ResponseTestMultiple. Every test point is converted using the current tap
            // value and the TapMultiple flag as it now stands.
            ResponseTestMultiple oResponseTest = (ResponseTestMultiple)m_oOuterGRT.ResponseTest;
            double dLastTapMultiple = oResponseTest.RelayFunctionTapValue.CurrentValue;
            foreach (TestPoint oPoint in m_oOuterGRT.ResponseTest.MultipleTestPoints)
                oPoint.ConvertTapMultiple(dLastTapMultiple, oResponseTest.TapMultiple);
        }

        protected void ResyncTestPointsFooter(int iStartCol, int iEndCol, bool bAlwaysAddRow)
        {
            // Minus one means no footer row was added, which skips the styling at the end.
            int ixFooterRow = -1;
            ((StyledGrid)m_oGrid).FooterRowCount = 1;

            // With no test, the footer count stays at one but no footer row is added.
            if(m_oOuterGRT == null)
                return;
            EActionType eActionType = m_oOuterGRT.ResponseTest.ActionType;
            // Only tests in Multiple mode that act on current or voltage get the tap multiple
            // checkbox.
            if (m_oOuterGRT.TestMode == ETestMode.Multiple && (eActionType == EActionType.Current || eActionType == EActionType.Voltage))
            {
                // Currents and Voltages are derived from current/voltage Taps; when tests are NOT Multiple, 
                // entire grid is Disabled, so no header/footer to schedule.
                // For single-valued and ramp-type tests, test action is always Secondary.
                ixFooterRow = m_oGrid.RowCount += 1;
                ((StyledGrid)m_oGrid).SetBaseStyle(ixFooterRow, iStartCol, EGridBaseStyle.Static);
                // The assignment above yields the increased RowCount, so the footer is the new
                // last row. Its columns from start to end are covered into one cell.
                m_oGrid.CoveredRanges.Add(GridRangeInfo.Cells(ixFooterRow, iStartCol, ixFooterRow, iEndCol));
                // In history without an inner test, the checkbox is disabled and left unbound but
                // still gets its label.
                bool bDisable = m_bIsHistoryUsage && m_oInnerGRT == null;
                ((StyledGrid)m_oGrid).SetCellDisabled(ixFooterRow, iStartCol, bDisable);
                if(!bDisable)
                    m_oGrid.SetCheckBoxBinding(ixFooterRow, iStartCol, this, null, m_oOuterGRT.ResponseTest, "TapMultiple");
                m_oGrid[ixFooterRow, iStartCol].Description = SR.ResponseTest_UseTapMultiple;
                m_oGrid[ixFooterRow, iStartCol].Borders.Bottom = StyledGrid.s_oBorderNone;
            }
            else if(m_oOuterGRT.ResponseTest.IsImpedanceTest)
            {
                // Impedance tests get a checkbox bound to this grid's ShowAmplitude instead,
                // labelled for current or voltage according to the action type.
                ixFooterRow = m_oGrid.RowCount += 1;
                ((StyledGrid)m_oGrid).SetBaseStyle(ixFooterRow, iStartCol, EGridBaseStyle.Static);
                m_oGrid.CoveredRanges.Add(GridRangeInfo.Cells(ixFooterRow, iStartCol, ixFooterRow, iEndCol));
                m_oGrid.SetCheckBoxBinding(ixFooterRow, iStartCol, this, null, this, "ShowAmplitude");
                m_oGrid[ixFooterRow, iStartCol].Description = m_oOuterGRT.ResponseTest.ActionType == EActionType.Current ? SR.RTPanel_ShowCurrent : SR.RTPanel_ShowVoltage;
            }
            else if (bAlwaysAddRow)
            {
                // Blank row, starting fixed point column
                ixFooterRow = m_oGrid.RowCount += 1;
                ((StyledGrid)m_oGrid).SetBaseStyle(EGridBaseStyle.RowHeaderFooter, GridRangeInfo.Cells(ixFooterRow, iStartCol, ixFooterRow, iEndCol));
            }
            else
                ((StyledGrid)m_oGrid).FooterRowCount = 0;

            // Every added footer row gets the same back colour and loses the right border of its
            // start cell.
            if(ixFooterRow >= 0)
            {
                m_oGrid[ixFooterRow, iStartCol].BackColor = Color.AliceBlue;
                m_oGrid[ixFooterRow, iStartCol].Borders.Right = GridBorder.Empty;
            }
        }

        protected string PointLabel(ETestPointType eTestPointType)
        {
            // Asynchronous tests use one fixed header; other tests take the localized
            // ETestPointType text with the HDR suffix.
            if(m_oOuterGRT.ResponseTest is ResponseTestAsynch)
                return SR.ASYNC_TestPointType_HDR;
            return F6Shared.Localizer.EnumString(typeof(ETestPointType), eTestPointType, "HDR");
        }

        /// <summary>
        /// Starts from the test's type for the point. For impedance tests showing amplitude, it
        /// replaces that type with Current or Voltage according to the action type, so formats and
        /// unit factors follow the amplitude.
        /// </summary>
        protected ETestPointType ResultType(int ixPoint)
        {
            // For asynchronous tests, getting result type at given index per relay function code
            ETestPointType eResultType = m_oOuterGRT.ResponseTest.GetResultTypeForPoint(ixPoint);

            // Impedance tests need to re-type the units to get the right prefixing behavior
            if (m_oOuterGRT.ResponseTest.IsImpedanceTest && ShowAmplitude)
                eResultType = m_oOuterGRT.ResponseTest.ActionType == EActionType.Current ? ETestPointType.Current : ETestPointType.Voltage;

            return eResultType;
        }

        protected ExpectedValue GetExpected(int ixPoint)
        {
            // History reads expected values from the inner test, so the result is null when a
            // history run has no conditions.
            GenericResponseTest oTest = m_bIsHistoryUsage ? m_oInnerGRT : m_oOuterGRT;
            if (oTest == null)
                return null;
            return oTest.ResponseTest.GetExpectedResultForPoint(ixPoint);
        }

        protected override TestPointResult GetPoint(int ixPoint)
        {
            ResponseTestBase oResponseTest = m_oOuterGRT.ResponseTest;
            bool bMultiplePointsUsed = oResponseTest.MultipleTestPoints != null;
            // Only live tests with a point list read a point value. History and single value tests
            // pass 0 to the shared GetPoint overload, together with the result list.
            double dPointValue = bMultiplePointsUsed && !m_bIsHistoryUsage ? oResponseTest.GetTestPointValue(oResponseTest.MultipleTestPoints[ixPoint]) : 0;
            return GetPoint(m_oOuterGRT, m_cResults, ixPoint, bMultiplePointsUsed, dPointValue);
        }

        /// <summary>
        /// Set by the asynchronous recalc methods and passed to UpdateExpectedValues and
        /// UpdateToleranceValues; it keeps its value across action calls.
        /// </summary>
        private bool m_bHoldAsyncTimeConstant;

        /// <summary>
        /// Setup an expected value cell, which may or may not have associated result information (when in History)
        /// </summary>
        protected void SetupExpectedCell(int ixRow, int ixCol, int ixPoint, ICellChangeListener oListener, ExpectedValue oExpected, ResultInfoValue oResult, ETestPointType eResultType, bool bHasCharacteristic)
        {
            // The expected definition is used in live mode or when history has no result;
            // otherwise the stored expected value and operation of the result are shown. For
            // example, history with a result takes oResult.ExpectedOperation, while live use with
            // no expected value gives None and an empty cell.
            bool bUseAsOriginalExpectedValue = !m_bIsHistoryUsage || oResult == null;
            bool bResultNoExpected = bUseAsOriginalExpectedValue && oExpected == null;
            // The && order keeps oExpected from being read when it is null.
            bool bResultHasFormula = bUseAsOriginalExpectedValue && !bResultNoExpected && 
                oExpected.Value.HasFormula;
            EResultExpected eResultExpected = bResultNoExpected ? EResultExpected.None :
                bUseAsOriginalExpectedValue ? oExpected.Operation : oResult.ExpectedOperation;

            // An expected operation other than None or Value (no number expected) without a formula
            // shows as a read-only "*" and skips all the bindings below.
            if (eResultExpected != EResultExpected.None && eResultExpected != EResultExpected.Value && !bResultHasFormula)
            {
                // Show what amounts to a 'TBD' for this point
                ((StyledGrid)m_oGrid).SetCellValue(ixRow, ixCol, "*");
                ((StyledGrid)m_oGrid).SetCellReadOnly(ixRow, ixCol, true);
                return;
            }

            // Angle ramps are always read-only
            bool bThisIsReadOnly = m_oOuterGRT.RampMode == ERampMode.Angle;

            bool bIsImpedanceWithAmplitude = m_oOuterGRT.ResponseTest.IsImpedanceTest && ShowAmplitude;
            // The converter follows the result type, which may have been retyped, so an impedance
            // amplitude uses the current or voltage factor.
            PriSecConverter oConverter = m_oOuterGRT.Converters.TypeConverter(eResultType);
            if(bResultNoExpected)
                ((StyledGrid)m_oGrid).SetCellValue(ixRow, ixCol, string.Empty);
            // Time cells bind live expected values as formulas in the session time units. History
            // results bind the stored value in seconds and get the changed cue when it differs
            // from the original expected value.
            if (eResultType == ETestPointType.Time)
            {
                if (bUseAsOriginalExpectedValue)
                    m_oGrid.SetFormulaTimeBinding(ixRow, ixCol, oListener, "ExpectedValue", oExpected, 
                        "Value", TabPanelBase.SessionPreferences.UnitsTime);
                else
                {
                    m_oGrid.SetTimeUnitsBinding(ixRow, ixCol, oListener, "ExpectedValue", oResult,
                        "Expected", ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, this.F6Dispatcher.RelayNominalFrequency, false);
                    SetResultsChangedCue(m_oGrid, ixRow, ixCol, m_oTestRun,
                        oResult.Expected != oResult.OriginalExpected);
                }
            }
            else if(bIsImpedanceWithAmplitude)
            {
                // Find and show the amplitude of this point instead of the current or voltage as the expected value
                bThisIsReadOnly = true;
                // The amplitude comes from the live or stored expected current, scaled by the
                // units factor. It is shown as read-only text together with the normalized phase
                // angle: an angle of -30.5 follows the formatted amplitude as " @ -30.5" and the
                // degrees symbol.
                ResponseTestSearchBase oTest = (ResponseTestSearchBase)m_oOuterGRT.ResponseTest;
                ImpedanceInfo oInfo = oTest.ImpedanceInfo;
                double dCurrent = bUseAsOriginalExpectedValue ? oExpected.Value.CurrentValue : oResult.Expected;
                double dAmplitude = oInfo.CalculateAmplitude(dCurrent) * oConverter.UnitsFactor(GridCellBinding.PriSecMode);
                string sFormatString = GetFormatString(eResultType, false);
                double dPhaseAngle = m_oOuterGRT.NormalizeAngleAroundZero(oTest.GetActionPhaseAngle(ixPoint, true));
                string sSummary = string.Format("{0} @ {1:0.##}{2}", dAmplitude.ToString(sFormatString), 
                    dPhaseAngle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);
                ((StyledGrid)m_oGrid).SetCellValue(ixRow, ixCol, sSummary);
            }
            else if(bUseAsOriginalExpectedValue)
            {
                m_oGrid.SetFormulaPriSecBinding(ixRow, ixCol, oListener, "ExpectedValue", oExpected, 
                    "Value", GridCellBinding.PriSecMode, false, null);
                // After the formula binding, the cell also gets the V/Hz ramp min and max
                // validation.
                SetVpHzRampExpectedMinMax(ixRow, ixCol);
            }
            else
            {
                // History values are scaled by the primary or secondary factor and written as
                // plain values, not bound.
                double dValue = oResult.Expected * oConverter.UnitsFactor(GridCellBinding.PriSecMode);
                string sFormatString = GetFormatString(eResultType, false);
                ((StyledGrid)m_oGrid).SetCellValue(ixRow, ixCol, dValue, sFormatString);
                SetResultsChangedCue(m_oGrid, ixRow, ixCol, m_oTestRun,
                    oResult.Expected != oResult.OriginalExpected);
            }
            // The cell ends read-only for angle ramps, impedance amplitude, history rows without a
            // result, and points with a characteristic.
            if ((m_bIsHistoryUsage && oResult == null) || bHasCharacteristic)
                bThisIsReadOnly = true;

            ((StyledGrid)m_oGrid).SetCellReadOnly(ixRow, ixCol, bThisIsReadOnly);
        }

        /// <summary>
        /// Setup an actual value cell, which may or may not have associated result information (when in History)
        /// </summary>
        protected void SetupActualCell(int ixRow, int ixCol, ICellChangeListener oListener, ResultInfoValue oResult, 
            ETestPointType eResultType)
        {
            // Moving actual bindings to formula binding does not work, because of the transient nature
            // of the ResultInfo* classes.
            // Test points & expected values are longer-lived and have no direct UI dependencies, which 
            // is why they can now use formulas.
            PriSecConverter oConverter = m_oOuterGRT.Converters.TypeConverter(eResultType);
            // Empty without a result. Only an Operation result binds a number; any other outcome
            // shows the localized symbol text of its operation.
            if(oResult == null)
                ((StyledGrid)m_oGrid).SetCellValue(ixRow, ixCol, string.Empty);
            else if(oResult.Operation == EResultOperation.Operation)
            {
                string sFieldActual = "Actual";
                // Impedance results bind their Amplitude field instead of Actual while
                // ShowAmplitude is on.
                if (oResult is ResultInfoImpedanceValue && ShowAmplitude)
                    sFieldActual = "Amplitude";
                double dFrequency = this.F6Dispatcher.RelayNominalFrequency;
                if (eResultType == ETestPointType.Time)
                    m_oGrid.SetTimeUnitsBinding(ixRow, ixCol, oListener, null, oResult, 
                        sFieldActual, ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, dFrequency, false);
                else
                {
                    // The scale passed is the reciprocal of the units factor, for example 0.001
                    // for a factor of 1000.
                    double dFactor = oConverter.UnitsFactor(GridCellBinding.PriSecMode);
                    string sPriSecFormatString = oConverter.GridFormatString(GridCellBinding.PriSecMode);
                    m_oGrid.SetScaledBinding(ixRow, ixCol, oListener, null, oResult, 
                        sFieldActual, sPriSecFormatString, 1/dFactor);
                }
            }
            else
                ((StyledGrid)m_oGrid).SetCellValue(ixRow, ixCol, 
                    F6Shared.Localizer.EnumString(typeof(EResultOperation), oResult.Operation, "SYMB"));
        }

        protected string GetFormatString(ETestPointType eType, bool bIsTapMultiple)
        {
            string sUnits = bIsTapMultiple ? SR.RTOPanel_Xtap : GenericResponseTest.GetUnits(eType);
            // Shows three or four decimals followed by the escaped units, so 1.5 renders as 1.500
            // and then the units.
            return "0.000# " + Obsaro.Units.UnitsConverterBase.EscapedFormatString(sUnits); 
        }

        /// <summary>
        /// Common code to handle validation, tag monitors for single-value tests and also for multivalued tests (from lable panel)
        /// </summary>
        protected void HandleValueChange(object oDataSource, int ixRow)
        {
            // A test point edit updates the point's expected value using the current
            // characteristic and drops any saved formula.
            if (oDataSource is TestPoint)
            {
                m_oOuterGRT.ResponseTest.SetExpected((TestPoint)oDataSource, m_oCurrentCharacteristic);
                ((TestPoint)oDataSource).SavedFormula = null;
            }
            // For asynchronous tests, row 0 counts as the angle and row 1 as the time, which sets
            // the hold flag before the expected values are recalculated. Other rows skip the
            // recalc.
            if (m_oOuterGRT.ResponseTest is ResponseTestAsynch)
            {
                if (ixRow == 0)
                    RecalcAsyncExpectedValues(false, true);
                else if (ixRow == 1)
                    RecalcAsyncExpectedValues(false, false);
            }
            // The model change is reported before ValuesChanged is raised.
            NotifyModelChanged(true);
            OnValuesChanged();
        }


        /// <summary>
        /// Null unless SetCharacteristic has been called.
        /// </summary>
        protected object m_oCurrentCharacteristic;

        /// <summary>
        /// Update from tap multiple checkbox changed event
        /// </summary>
        protected void HandleTapMultipleEvent()
        {
            // Points are converted first, then the response test gets the outer test's converters.
            // Only after that is the grid rebuilt, so it shows the points in their new form.
            ConvertTestPoints();
            m_oOuterGRT.ResponseTest.Converters = m_oOuterGRT.Converters;
            base.ResyncSingleGridToModel(m_oGrid, false);
            OnValuesChanged();
            NotifyModelChanged(false);
        }

        protected void HandleShowAmplitudeEvent()
        {
            // The selected row is saved before the rebuild. Clearing the selection and selecting
            // that row again afterwards reapplies the highlight.
            int ixRow = ((StyledGrid)m_oGrid).SelectedRow;

            base.ResyncSingleGridToModel(m_oGrid, false);

            NotifyModelChanged(false);

            ((StyledGrid)m_oGrid).SelectRow(-1);

            ((StyledGrid)m_oGrid).SelectRow(ixRow);
        }

        /// <summary>
        /// VpHz ramp uses expected value to limit over-drive; to do this correctly the expected value
        /// min/max must be set at the cell level (based on SR/VOffset settings).
        /// </summary>
        /// <param name="ixRow"></param>
        /// <param name="ixCol"></param>
        private void SetVpHzRampExpectedMinMax(int ixRow, int ixCol)
        {
            if (!m_oOuterGRT.IsVpHzRamp && ixRow != 0)
                return;
            // Limits are rounded to four places and put in order; for example, an offset of 2.5
            // with a limit of 1.2 gives a range from 1.2 to 2.5.
            double dMin = Math.Round(((ResponseTestRampVperHz)m_oOuterGRT.ResponseTest).OffsetVoltsPerHertz, 4);
            double dMax = Math.Round(((ResponseTestRampVperHz)m_oOuterGRT.ResponseTest).VoltsPerHertzLimit, 4);
            // Some relays allow swapping sign, like SR vs VOffset, but F6 doesn't like it in the dialog or grid
            if (dMin > dMax)
                 TypeHelpers.Swap(ref dMin, ref dMax);

            ((StyledGrid)m_oGrid).SetMinMaxValidation(ixRow, ixCol, "$ Expected ", "V/Hz", dMin, dMax);
        }

        #region Event handlers and firing

        /// <summary>
        /// Each of these is raised with a null argument by the matching On method below.
        /// </summary>
        public event EventHandler ValuesChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler NavigateTestPointsRequested;
        public event EventHandler AddPointRequested;
        public event EventHandler AddMultiPointRequested;

        private void grid_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            // A move to no row from a point row is undone. Any other move above the first point
            // row, such as into the header, snaps to the first point row. Only moves within the
            // point rows raise SelectionChanged.
            if (e.NewRow < 0 && e.OldRow >= m_ixRow1stPoint)
                // Selection for a negative row is not allowed to move up, but no interference when in header region on GRT tests v3.7.1.2.
                ((StyledGrid)m_oGrid).SelectRow(e.OldRow);
            else if(e.NewRow < m_ixRow1stPoint)
                ((StyledGrid)m_oGrid).SelectRow(m_ixRow1stPoint);
            else
                OnSelectionChanged();
        }

        private void grid_CellClick(object oSender, GridCellClickEventArgs e)
        {
            // Sorting is offered only in live use, on the sort header cell, for a test with a
            // point list; after sorting, the model change is reported.
            if(!m_bIsHistoryUsage && e.RowIndex == m_ixRowSortHeaderCell && e.ColIndex == m_ixColSortHeaderCell && 
                m_oOuterGRT.ResponseTest.MultipleTestPoints != null)
            {
                m_oOuterGRT.ResponseTest.SortTestPoints();
                NotifyModelChanged(true);
            }
        }

        protected void OnValuesChanged()
        {
            if (ValuesChanged != null)
                ValuesChanged(this, null);
        }

        protected void OnSelectionChanged()
        {
            // Suppressed while SelectRow runs.
            if (!m_bIgnoreRowChange && SelectionChanged != null)
                SelectionChanged(this, null);
        }

        protected void OnNavigateTestPoints()
        {
            if (NavigateTestPointsRequested != null)
                NavigateTestPointsRequested(this, null);
        }

        protected void OnAddPointRequested()
        {
            if (AddPointRequested != null)
                AddPointRequested(this, null);
        }

        protected void OnAddMultiPointRequested()
        {
            if (AddMultiPointRequested != null)
                AddMultiPointRequested(this, null);
        }


        #endregion


        #region object data
        /// <summary>
        /// True only while SelectRow runs.
        /// </summary>
        private bool m_bIgnoreRowChange;
        protected int m_iDefaultActualOpColWidth;

        protected int m_ixRow1stPoint;                           // first row on grid is for point[0], up to LastPointRow
        /// <summary>
        /// With the column below, marks the sort header cell; a row of zero or below leaves sorting
        /// clicks unhooked.
        /// </summary>
        protected int m_ixRowSortHeaderCell;
        protected int m_ixColSortHeaderCell;

        /// <summary>
        /// Access current test being edited, for working with the nonlinear tests.
        /// </summary>
        protected GenericResponseTest m_oInnerGRT;
        /// <summary>
        /// The test being edited live; history display still reads its converters, ramp mode and
        /// response test type.
        /// </summary>
        protected GenericResponseTest m_oOuterGRT;

        #endregion

    }
}
