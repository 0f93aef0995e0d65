/*
 * Shared base for leaf panel controls that show test settings and results in grids and plots. It
 * keeps per-panel state for a sort-arrow cue and for a footnote row that flags edited result
 * values. It also offers helpers that bind tolerance cells, export a plot image, and find or close
 * open forms by type. Most of the code matches a grid row's test point to its stored result. Each
 * Get...Point method either takes the result at the row index or counts earlier points with the
 * same expected value and picks the result that many matches later, and each Get...Result wrapper
 * casts the matched result's primary info to the caller's type.
 */
using System;
using Iocomp.Instrumentation.Plotting;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6.Model;
using Obsaro.UI.Shared;
using Obsaro.F6.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.Infrastructure;
using Obsaro.UI.LeafPanels;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// <P>
    /// The base class of all leaf node controls composing a tab panel within a given test plan.
    /// </P>
    /// </summary>
    public class F6LeafControlBase : LeafControlBase
    {
        /// <summary>
        /// Button name passed to SetButtonBinding for the revert button in the values-changed
        /// footnote row.
        /// </summary>
        protected const string BTN_REVERT = "RevertHistory";
        
        protected TestBase m_oTest;
        /// <summary>
        /// Phasor window updated by UpdateF6tPhasor, which only touches it while a form of type
        /// F6tPhasor is open.
        /// </summary>
        protected F6tPhasor m_oPhasor = null;

        /// <summary>
        /// True when the panel shows stored history results. IsShowingResult then always holds, and
        /// every point lookup falls back to plain positional indexing.
        /// </summary>
        protected bool m_bIsHistoryUsage = false;
        protected bool m_bIsOverviewUsage = false;
        protected bool m_bIsTestPointsUsage = false;
        protected bool m_bIsExpandPlot = false;

        /// <summary>
        /// Starts true so the footnote row stays hidden. SetResultsChangedCue clears it when a
        /// value is marked changed, and UpdateChangeFootnoteVisibility applies it to the grid.
        /// </summary>
        protected bool m_bHideValuesChangedFootnote = true;
        /// <summary>
        /// Current sort direction shown by the arrow cue. It is reset to ascending whenever the
        /// sorted column changes or the cues are cleared.
        /// </summary>
        protected bool m_bIsSortAscending = true;

        /// <summary>
        /// Grid column and row of the cell currently showing the sort arrow. -1 means no arrow, and
        /// UpdateSortCues treats any value at or below zero the same way.
        /// </summary>
        protected int m_ixColSorting = -1;
        protected int m_ixRowSortingBtn = -1;

        /// <summary>
        /// Two arrow images used as cell backgrounds: index 0 for ascending and index 1 for
        /// descending.
        /// </summary>
        protected ImageList imgListSortArrows;
        private System.ComponentModel.IContainer components;        

        /// <summary>
        /// Setting this true switches the footnote and revert-button wording to the history text
        /// and makes every result lookup positional.
        /// </summary>
        public bool IsHistory
        {
            set { m_bIsHistoryUsage = value; }
            get { return m_bIsHistoryUsage; }
        }

        /// <summary>
        /// True when results are drawn over the settings: for history panels, when the session
        /// preference to overlay the latest result is on, or while the dispatcher reports a running
        /// test. Every point lookup returns null when this is false.
        /// </summary>
        protected bool IsShowingResult
        {
            get
            {
                return m_bIsHistoryUsage || TestPlanBase.SessionF6Preferences.OverlayLatestResult || F6Dispatcher.RunningTest;
            }
        }

        /// <summary>
        /// Dispatcher cast to the F6 type. The explicit cast throws InvalidCastException if the
        /// panel was given a dispatcher of another type.
        /// </summary>
        protected F6Dispatcher F6Dispatcher
        {
            get
            {
                return (F6Dispatcher)Dispatcher;
            }
        }

        /// <summary>
        /// <P>
        /// Constructs the base class for all leaf control panels in the tree of this application.
        /// Leaf controls handle all user events and populate controls (e.g. - grids, listbox items)
        /// with data contained in the Model passed to this class via the Dispatcher property.
        /// </P>
        /// </summary>
        public F6LeafControlBase()
        {
            // The image list is created inside this container so it is owned with the control's
            // components. The 8x8 size is set before the image stream is assigned.
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F6LeafControlBase));
            this.imgListSortArrows = new System.Windows.Forms.ImageList(components);
            // 
            // imgListSortArrows
            // 
            this.imgListSortArrows.ImageSize = new System.Drawing.Size(8, 8);
            // The arrow bitmaps come from this control's resource file under this key, and
            // SetKeyName below names them by position.
            this.imgListSortArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSortArrows.ImageStream")));
            this.imgListSortArrows.TransparentColor = System.Drawing.Color.Magenta;
            this.imgListSortArrows.Images.SetKeyName(0, "SmUpArrow.bmp");
            this.imgListSortArrows.Images.SetKeyName(1, "SmDnArrow.bmp");
        }     

        /// <summary>
        /// Marks a result cell italic when its value differs from the original and removes the
        /// italics otherwise. On a change it also stamps the test run with the current UTC time and
        /// the dispatcher's user name and clears the hide flag. A false value leaves the flag
        /// alone, so the footnote stays visible once any cell has changed. The grid only reflects
        /// the flag after UpdateChangeFootnoteVisibility is called.
        /// </summary>
        protected void SetResultsChangedCue(BoundGrid oGrid, int ixRow, int ixCol, TestRun oTestRun, bool bChanged)
        {
            oGrid.SetCellItalic(ixRow, ixCol, bChanged);
            if (bChanged)
            {
                oTestRun.OriginalsChangedTimestamp_utc = DateTime.UtcNow;
                oTestRun.OriginalsChangedBy = DispatcherBase.UserName;
                m_bHideValuesChangedFootnote = false;
            }
        }             

        /// <summary>
        /// Removes the arrow from the previous sort cell and resets the direction to ascending by
        /// passing -1 as both row and column.
        /// </summary>
        protected void ClearSortCues(StyledGrid oGrid)
        {
            UpdateSortCues(oGrid, -1, -1);
        }          

        /// <summary>
        /// Moves the sort arrow to the clicked header cell and updates the direction. Clicking the
        /// same column again flips the direction, while a different column starts ascending. For
        /// example, clicking column 3 twice shows the up arrow and then the down arrow, and
        /// clicking column 5 next shows the up arrow again. The stored row and column always take
        /// the new values, even when they are -1.
        /// </summary>
        protected void UpdateSortCues(StyledGrid oGrid, int ixRow, int ixCol)
        {
            // The old arrow is cleared first so only one cell carries an arrow at a time.
            if (m_ixColSorting > 0 && m_ixRowSortingBtn > 0)
            {
                oGrid[m_ixRowSortingBtn, m_ixColSorting].BackgroundImage = null;
            }
            if (ixRow > 0 && ixCol > 0)
            {
                // Only the column is compared, so clicking the same column in another row still
                // flips the direction.
                if (ixCol == m_ixColSorting)
                {
                    m_bIsSortAscending = !m_bIsSortAscending;
                }
                else
                {
                    m_bIsSortAscending = true;
                }
                // Index 0 is the up arrow for ascending and index 1 the down arrow.
                oGrid[ixRow, ixCol].BackgroundImage = imgListSortArrows.Images[m_bIsSortAscending ? 0 : 1];
            }
            else
            {
                m_bIsSortAscending = true;
            }
            m_ixColSorting = ixCol;
            m_ixRowSortingBtn = ixRow;
        }            

        /// <summary>
        /// Appends one footer row at the bottom of the grid holding the values-changed note and a
        /// revert button. The note spans the cells from ixColFootnote up to the column before the
        /// button, and cells to the right of the button become read-only. The row starts hidden or
        /// shown according to the current flag. Because UpdateChangeFootnoteVisibility acts on the
        /// grid's last row, no rows may be added below this one afterwards.
        /// </summary>
        protected void SetupValuesChangedFootnote(BoundGrid oGrid, ICellChangeListener oListener,
            TestRun oTestRun, int ixColFootnote, int ixColButton)
        {
            // The new row is counted as a footer row and becomes the last row, whose index is the
            // new RowCount.
            oGrid.FooterRowCount++;
            int ixRow = ++oGrid.RowCount;
            oGrid.SetBaseStyle(ixRow, ixColFootnote, EGridBaseStyle.NotifyFootnote);
            // The note text differs between history panels and live test panels.
            oGrid.SetCellValue(ixRow, ixColFootnote, IsHistory ? SR.TestPointsGrid_FootnoteHistory : SR.TestPointsGrid_FootnoteTest);

            // Without a test run there is no change time or user to show, so the tooltip is left
            // out.
            if (oTestRun != null)
            {
                oGrid.SetCellTipText(ixRow, ixColFootnote, 
                    SR.TestPointsGrid_Footnote_TT(oTestRun.OriginalsChangedTimestampString_Local, oTestRun.OriginalsChangedBy));
            }

            oGrid.SetButtonBinding(ixRow, ixColButton, oListener, -1, 
                ECustomCellModel.NavigateButton, new string[] { BTN_REVERT });
            // The button cell takes the parent's background colour and, just below, loses its
            // right and bottom borders.
            oGrid.SetCellBackColor(ixRow, ixColButton, oGrid.Parent.BackColor);
            oGrid.SetCellTipText(ixRow, ixColButton, IsHistory ?
                SR.TestPointsGrid_RevertHistory_TT : SR.TestPointsGrid_RevertTest_TT);

            oGrid[ixRow, ixColButton].Borders.Right = oGrid[ixRow, ixColButton].Borders.Bottom = GridBorder.Empty;

            // The covered range merges the note across columns. For example, footnote column 1
            // with button column 5 merges cells 1 to 4 of this row.
            oGrid.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, ixColFootnote, ixRow, ixColButton - 1));
            // When the button sits in the last column there are no cells to its right to lock.
            if (ixColButton < oGrid.ColCount)
            {
                oGrid.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(ixRow, ixColButton + 1, 
                    ixRow, oGrid.ColCount));
            }

            // Applies the current flag at once, so the new row is hidden unless a change was
            // already flagged.
            UpdateChangeFootnoteVisibility(oGrid);            
        }  

        /// <summary>
        /// Binds the minus and plus tolerance cells of one row to the same Tolerances object
        /// through its "Minus" and "Plus" members. The binding uses the session primary/secondary
        /// display mode, the given format string and the time-units switch.
        /// </summary>
        protected void SetupTolerances(BoundGrid oGrid, int ixRow, int ixColMinus, int ixColPlus, Tolerances oTolerance,
            ICellChangeListener oListener, Object oTag, string sFormatString, bool bIsTimeUnits)
        {
            EDisplayUnitsPriSec ePriSecMode = Obsaro.F6.Model.TestPlanBase.SessionF6Preferences.PriSecMode;
            
            // Both cells calculate only for Absolute or MinMax tolerances; every other type passes
            // false.
            bool bShouldCalculate = oTolerance.ToleranceType == ETolerance.Absolute || oTolerance.ToleranceType == ETolerance.MinMax;

            oGrid.SetPriSecOrDecimalOrTimeUnitsFormulaBinding(ixRow, ixColMinus, oListener, oTag, oTolerance, "Minus",
                ePriSecMode, sFormatString, TabPanelBase.SessionPreferences, bIsTimeUnits, bShouldCalculate);
            oGrid.SetPriSecOrDecimalOrTimeUnitsFormulaBinding(ixRow, ixColPlus, oListener, oTag, oTolerance, "Plus",
                ePriSecMode, sFormatString, TabPanelBase.SessionPreferences, bIsTimeUnits, bShouldCalculate);
        }

        /// <summary>
        /// Hides or shows the grid's last row, which SetupValuesChangedFootnote makes the footnote
        /// row.
        /// </summary>
        protected void UpdateChangeFootnoteVisibility(BoundGrid oGrid)
        {
            oGrid.HideRows[oGrid.RowCount] = m_bHideValuesChangedFootnote;
        }   

        /// <summary>
        /// Finds the result matched to a plain test point by value and returns its primary info as
        /// ResultInfoValue, or null when nothing matches. The cast throws if the primary info is of
        /// another type.
        /// </summary>
        protected ResultInfoValue GetResult(ProtectionSuiteTestBase oTest, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            double dfValue)
        {
            TestPointResult oPoint = GetPoint(oTest, cResults, ixPoint, bHasPoints, dfValue);
            if (oPoint != null)
            {
                return (ResultInfoValue)oPoint.PrimaryResult;
            }

            return null;
        }

        /// <summary>
        /// Gives the plot type stored on the differential test in the run's conditions, or eDefault
        /// when the run carries no conditions.
        /// </summary>
        protected EDiffPlot GetResultPlotType(TestRun oRun, EFaultType eFaultType, EDiffPlot eDefault)
        {
            // test run may have been deserialized - that's why we test here (I think)
            if (oRun.TestConditions != null)
            {
                // The cast throws InvalidCastException unless the run's test is an
                // F6tDifferentialTest.
                return ((F6tDifferentialTest)oRun.TestConditions.Test).PlotType;
            }            

            return eDefault;
        }        

        /// <summary>
        /// Differential counterpart of GetResult: matches through GetDiffPoint on the given point
        /// grid and returns the info as F6tResultInfoValue, or null.
        /// </summary>
        protected F6tResultInfoValue GetF6tDiffResult(ProtectionSuiteTestBase oTest, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            double dfValue, EDiffPointGrid ePointGrid)
        {
            TestPointResult oPoint = GetDiffPoint(oTest, cResults, ixPoint, bHasPoints, dfValue, ePointGrid);
            if (oPoint != null)
            {
                return (F6tResultInfoValue)oPoint.PrimaryResult;
            }

            return null;
        }

        /// <summary>
        /// Impedance-characteristic counterpart of GetResult, matching on expected magnitude, angle
        /// and zone through GetImpCharPoint.
        /// </summary>
        protected F6tResultInfoValue GetF6tImpCharResult(ProtectionSuiteTestBase oTest, EFaultType eTestPointFaultType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            DoubleVector oExpected, string sZoneName)
        {
            TestPointResult oPoint = GetImpCharPoint(oTest, eTestPointFaultType, cResults, ixPoint, bHasPoints, oExpected, sZoneName);
            if (oPoint != null)
            {
                return (F6tResultInfoValue)oPoint.PrimaryResult;
            }

            return null;
        }

        /// <summary>
        /// Impedance-time counterpart of GetResult, matching on impedance magnitude and zone
        /// through GetImpTimePoint.
        /// </summary>
        protected F6tResultInfoValue GetF6tImpTimeResult(ProtectionSuiteTestBase oTest, EFaultType eTestPointFaultType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            DoubleVector oImpedance, string sZoneName)
        {
            TestPointResult oPoint = GetImpTimePoint(oTest, eTestPointFaultType, cResults, ixPoint, bHasPoints, oImpedance, sZoneName);
            if (oPoint != null)
            {
                return (F6tResultInfoValue)oPoint.PrimaryResult;
            }

            return null;
        }

        /// <summary>
        /// MTA counterpart of GetResult, matching on the expected value and zone through
        /// GetImpMTAPoint.
        /// </summary>
        protected F6tResultInfoValue GetF6tImpMTAResult(ProtectionSuiteTestBase oTest, EFaultType eTestPointFaultType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            double dExpected, string sZoneName)
        {
            TestPointResult oPoint = GetImpMTAPoint(oTest, eTestPointFaultType, cResults, ixPoint, bHasPoints, dExpected, sZoneName);
            if (oPoint != null)
            {
                return (F6tResultInfoValue)oPoint.PrimaryResult;
            }

            return null;
        }

        /// <summary>
        /// IVF counterpart of GetResult, matching on the multiple through GetIVFPoint.
        /// </summary>
        protected F6tResultInfoValue GetF6tIVFCharResult(ProtectionSuiteTestBase oTest, EFaultType eTestPointFaultType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            double dMultiple)
        {
            TestPointResult oPoint = GetIVFPoint(oTest, eTestPointFaultType, cResults, ixPoint, bHasPoints, dMultiple);
            if (oPoint != null)
            {
                return (F6tResultInfoValue)oPoint.PrimaryResult;
            }

            return null;
        }

        /// <summary>
        /// Maps a grid row to its result. It returns null for a null list, a negative index, or
        /// when results are not being shown. With history, no test points, or a running test, the
        /// result at ixPoint is taken directly, or null if the index is past the end. Otherwise
        /// results are matched by value, so a row whose value occurs more than once gets its own
        /// result rather than the first one.
        /// </summary>
        protected TestPointResult GetPoint(ProtectionSuiteTestBase oTest, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            double dfValue)
        {
            if (cResults == null || ixPoint < 0)
            {
                return null;
            }

            if (!IsShowingResult)
            {
                return null;
            }

            // simple logic - if we are not worrying about test points, just grab the result with the given index
            if (m_bIsHistoryUsage || !bHasPoints || F6Dispatcher.RunningTest)
            {
                if (ixPoint >= cResults.Count)
                {
                    return null;
                }

                return cResults[ixPoint];
            }

            // Counts the test points before ixPoint whose value equals dfValue exactly; that count
            // says which of the matching results this row owns. For point values 5, 10, 5 and
            // ixPoint 2, only the first point matches and ixResult becomes 1. Null points are not
            // counted but still advance the position.
            int ixResult = 0;
            int ixTestPoint = 0;
            foreach (TestPoint oPoint in oTest.TestPointsList)
            {
                if (ixTestPoint++ >= ixPoint)
                {
                    break;
                }

                if (oPoint != null && oTest.TestPointValue(oPoint) == dfValue)
                {
                    ixResult++;
                }
            }

            // The loop below runs ixResult + 1 passes, each taking the closest result not yet
            // used. With ixResult 1, the second match is the one returned.
            TestPointResult oResult = null;

            // remember every result we've used and skip it if we see it layer
            HashSet<ResultInfoTestPointValue> cUsed = new HashSet<ResultInfoTestPointValue>();

            // search through and see if the point value matches - that's not suffcient of course, it's possible that there are more than one of an 
            // expected value, so we use an index until we find one
            while (ixResult-- >= 0)
            {
                // Picks the closest unused result by absolute difference from dfValue, skipping
                // null info and results already taken. On equal differences the earlier result in
                // the list is kept because the comparison is strict.
                oResult = null;
                double dfMinDiff = 0.0;
                foreach (TestPointResult oTestResult in cResults)
                {
                    ResultInfoTestPointValue oTestInfo = (ResultInfoTestPointValue)oTestResult.PrimaryResult;
                    if (oTestInfo == null || cUsed.Contains(oTestInfo))
                    {
                        continue;
                    }

                    double dfDiff = Math.Abs(oTestInfo.Value - dfValue);
                    if (oResult == null || dfDiff < dfMinDiff)
                    {
                        oResult = oTestResult;
                        dfMinDiff = dfDiff;
                    }
                }

                ResultInfoTestPointValue oIgnoredInfo = oResult == null ? null : (ResultInfoTestPointValue)oResult.PrimaryResult;
                // The closest result counts only when ValueEquals agrees, which rounds both values
                // to one decimal except for transducer tests. A match is marked used so the next
                // pass finds the next one, and a miss ends the search with no result.
                if (oResult != null && ValueEquals(oTest, oIgnoredInfo.Value, dfValue))
                {
                    cUsed.Add(oIgnoredInfo);
                    continue;
                }

                oResult = null;
                break;
            }

            // ixResult drops below zero when every pass ran, and oResult is then the last match.
            // Tracing ixResult 1: passes run at 0 and -1, the loop ends at -2, and the second
            // match is returned. A miss on the last pass also leaves ixResult below zero, but
            // oResult was set to null, so null comes back either way.
            if (ixResult < 0)
            {
                return oResult;
            }

            return null;
        }

        /// <summary>
        /// Differential variant. Points from the list for EFaultType.None are counted only when
        /// both their bias value equals dfValue and their point grid equals ePointGrid. Only
        /// results on the same point grid are candidates, and the match compares the bias value
        /// rounded to three decimals for every test type.
        /// </summary>
        protected TestPointResult GetDiffPoint(ProtectionSuiteTestBase oTest, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            double dfValue, EDiffPointGrid ePointGrid)
        {
            if (cResults == null || ixPoint < 0)
            {
                return null;
            }

            if (!IsShowingResult)
            {
                return null;
            }

            // simple logic - if we are not worrying about test points, just grab the result with the given index
            if (m_bIsHistoryUsage || !bHasPoints || F6Dispatcher.RunningTest)
            {
                if (ixPoint >= cResults.Count)
                {
                    return null;
                }

                return cResults[ixPoint];
            }

            int ixResult = 0;
            int ixTestPoint = 0;
            foreach (F6tTestPointDifferential oPoint in oTest.F6tTestPointsList(EFaultType.None))
            {
                if (ixTestPoint++ >= ixPoint)
                {
                    break;
                }

                if (oPoint != null && oPoint.IbiasIpIs.CurrentValue == dfValue && oPoint.PointGrid == ePointGrid)
                {
                    ixResult++;
                }
            }

            TestPointResult oResult = null;

            // remember every result we've used and skip it if we see it layer
            HashSet<F6tResultInfoDifferential> cUsed = new HashSet<F6tResultInfoDifferential>();

            // search through and see if the point value matches - that's not suffcient of course, it's possible that there are more than one of an 
            // expected value, so we use an index until we find one
            while (ixResult-- >= 0)
            {
                oResult = null;
                double dfMinDiff = 0.0;
                foreach (TestPointResult oTestResult in cResults)
                {
                    F6tResultInfoDifferential oTestInfo = (F6tResultInfoDifferential)oTestResult.PrimaryResult;
                    if (oTestInfo == null || oTestInfo.PointGrid != ePointGrid || cUsed.Contains(oTestInfo))
                    {
                        continue;
                    }

                    double dfDiff = Math.Abs(oTestInfo.IbiasIpIs - dfValue);
                    if (oResult == null || dfDiff < dfMinDiff)
                    {
                        oResult = oTestResult;
                        dfMinDiff = dfDiff;
                    }
                }

                F6tResultInfoDifferential oIgnoredInfo = oResult == null ? null : (F6tResultInfoDifferential)oResult.PrimaryResult;
                if (oResult != null && ValueEquals(oIgnoredInfo.IbiasIpIs, dfValue))
                {
                    cUsed.Add(oIgnoredInfo);
                    continue;
                }

                oResult = null;
                break;
            }

            if (ixResult < 0)
            {
                return oResult;
            }

            return null;
        }

        /// <summary>
        /// Impedance-characteristic variant. A point is counted when its expected magnitude,
        /// expected angle and zone name all equal the given ones, and only results in the same zone
        /// are candidates. A match needs both magnitude and angle equal under one-decimal rounding,
        /// or exactly for transducer tests.
        /// </summary>
        protected TestPointResult GetImpCharPoint(ProtectionSuiteTestBase oTest, EFaultType eTestPointFaultType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            DoubleVector oExpected, string sZoneName)
        {
            if (cResults == null || ixPoint < 0)
            {
                return null;
            }

            if (!IsShowingResult)
            {
                return null;
            }

            // simple logic - if we are not worrying about test points, just grab the result with the given index
            if (m_bIsHistoryUsage || !bHasPoints || F6Dispatcher.RunningTest)
            {
                if (ixPoint >= cResults.Count)
                {
                    return null;
                }

                return cResults[ixPoint];
            }

            int ixResult = 0;
            int ixTestPoint = 0;
            // The expected vector's magnitude and angle are read once, and every comparison below
            // uses them.
            double dfMagExpected = oExpected.Magnitude;
            double dfAngExpected = oExpected.Angle;

            foreach (F6tTestPointImpedanceChar oPoint in oTest.F6tTestPointsList(eTestPointFaultType))
            {
                if (ixTestPoint++ >= ixPoint)
                {
                    break;
                }

                if (oPoint != null)
                {
                    double dfExpectedMag = oPoint.Expected.Value.CurrentValue;
                    double dfExpectedAng = oPoint.ExpectedAngle.CurrentValue;
                    if (dfExpectedMag == dfMagExpected && dfExpectedAng == dfAngExpected && oPoint.ZoneName == sZoneName)
                    {
                        ixResult++;
                    }
                }
            }

            TestPointResult oResult = null;

            // remember every result we've used and skip it if we see it layer
            HashSet<F6tResultInfoImpedanceChar> cUsed = new HashSet<F6tResultInfoImpedanceChar>();

            // search through and see if the point value matches - that's not suffcient of course, it's possible that there are more than one of an 
            // expected value, so we use an index until we find one
            while (ixResult-- >= 0)
            {
                oResult = null;
                double dfMinMagDiff = 0.0;
                double dfMinAngDiff = 0.0;

                foreach (TestPointResult oTestResult in cResults)
                {
                    F6tResultInfoImpedanceChar oTestInfo = (F6tResultInfoImpedanceChar)oTestResult.PrimaryResult;
                    if (oTestInfo != null && oTestInfo.ZoneName == sZoneName)
                    {
                        // Differences are taken from the absolute values of the result's expected
                        // magnitude and angle.
                        double dfExpectedMag = Math.Abs(oTestInfo.Expected);
                        double dfExpectedAng = Math.Abs(oTestInfo.ExpectedAngle);
                        if (cUsed.Contains(oTestInfo))
                        {
                            continue;
                        }

                        double dfMagDiff = Math.Abs(dfExpectedMag - dfMagExpected);
                        double dfAngDiff = Math.Abs(dfExpectedAng - dfAngExpected);
                        // A result replaces the candidate when either its magnitude or its angle
                        // difference is smaller than the candidate's, and both stored minimums
                        // then come from it.
                        if (oResult == null || dfMagDiff < dfMinMagDiff || dfAngDiff < dfMinAngDiff)
                        {
                            oResult = oTestResult;
                            dfMinMagDiff = dfMagDiff;
                            dfMinAngDiff = dfAngDiff;
                        }
                    }
                }

                F6tResultInfoImpedanceChar oIgnoredInfo = oResult == null ? null : (F6tResultInfoImpedanceChar)oResult.PrimaryResult;
                if (oResult != null && ValueEquals(oTest, oIgnoredInfo.Expected, dfMagExpected) && ValueEquals(oTest, oIgnoredInfo.ExpectedAngle, dfAngExpected))
                {
                    cUsed.Add(oIgnoredInfo);
                    continue;
                }

                oResult = null;
                break;
            }

            if (ixResult < 0)
            {
                return oResult;
            }

            return null;
        }

        /// <summary>
        /// Impedance-time variant. Points in the zone are counted when their first impedance value
        /// equals the magnitude of oImpedance. Results in the zone are ranked by how close their
        /// absolute impedance is to that magnitude, and the one-decimal ValueEquals decides the
        /// match.
        /// </summary>
        protected TestPointResult GetImpTimePoint(ProtectionSuiteTestBase oTest, EFaultType eTestPointFaultType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            DoubleVector oImpedance, string sZoneName)
        {
            if (cResults == null || ixPoint < 0)
            {
                return null;
            }

            if (!IsShowingResult)
            {
                return null;
            }

            // simple logic - if we are not worrying about test points, just grab the result with the given index
            if (m_bIsHistoryUsage || !bHasPoints || F6Dispatcher.RunningTest)
            {
                if (ixPoint >= cResults.Count)
                {
                    return null;
                }

                return cResults[ixPoint];
            }

            int ixResult = 0;
            int ixTestPoint = 0;

            foreach (F6tTestPointImpedanceTime oPoint in oTest.F6tTestPointsList(eTestPointFaultType))
            {
                if (ixTestPoint++ >= ixPoint)
                {
                    break;
                }

                if (oPoint != null)
                {
                    double dfImpedance = oImpedance.Magnitude;
                    double dfImpedanceAngle = oImpedance.Angle;
                    if (dfImpedance == oPoint.Impedance.CurrentValue1 && oPoint.ZoneName == sZoneName)
                    {
                        ixResult++;
                    }
                }
            }

            TestPointResult oResult = null;

            // remember every result we've used and skip it if we see it layer
            HashSet<F6tResultInfoImpedanceTime> cUsed = new HashSet<F6tResultInfoImpedanceTime>();

            // search through and see if the point value matches - that's not suffcient of course, it's possible that there are more than one of an 
            // expected value, so we use an index until we find one
            while (ixResult-- >= 0)
            {
                oResult = null;
                double dfMinImpedanceDiff = 0.0;

                foreach (TestPointResult oTestResult in cResults)
                {
                    F6tResultInfoImpedanceTime oTestInfo = (F6tResultInfoImpedanceTime)oTestResult.PrimaryResult;
                    if (oTestInfo != null && oTestInfo.ZoneName == sZoneName)
                    {
                        double dfImpedance = Math.Abs(oTestInfo.Impedance);
                        if (cUsed.Contains(oTestInfo))
                        {
                            continue;
                        }

                        double dfImpedanceDiff = Math.Abs(dfImpedance - oImpedance.Magnitude);
                        if (oResult == null || dfImpedanceDiff < dfMinImpedanceDiff)
                        {
                            oResult = oTestResult;
                            dfMinImpedanceDiff = dfImpedanceDiff;
                        }
                    }
                }

                F6tResultInfoImpedanceTime oIgnoredInfo = oResult == null ? null : (F6tResultInfoImpedanceTime)oResult.PrimaryResult;
                if (oResult != null && ValueEquals(oTest, oIgnoredInfo.Impedance, oImpedance.Magnitude))
                {
                    cUsed.Add(oIgnoredInfo);
                    continue;
                }

                oResult = null;
                break;
            }

            if (ixResult < 0)
            {
                return oResult;
            }

            return null;
        }

        /// <summary>
        /// MTA variant. It counts points in the zone whose expected value equals dExpected, then
        /// ranks zone results by how close their absolute expected value is, confirming with the
        /// one-decimal ValueEquals.
        /// </summary>
        protected TestPointResult GetImpMTAPoint(ProtectionSuiteTestBase oTest, EFaultType eTestPointFaultType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            double dExpected, string sZoneName)
        {
            if (cResults == null || ixPoint < 0)
            {
                return null;
            }

            if (!IsShowingResult)
            {
                return null;
            }

            // simple logic - if we are not worrying about test points, just grab the result with the given index
            if (m_bIsHistoryUsage || !bHasPoints || F6Dispatcher.RunningTest)
            {
                if (ixPoint >= cResults.Count)
                {
                    return null;
                }

                return cResults[ixPoint];
            }

            int ixResult = 0;
            int ixTestPoint = 0;

            foreach (F6tTestPointImpedanceMTA oPoint in oTest.F6tTestPointsList(eTestPointFaultType))
            {
                if (ixTestPoint++ >= ixPoint)
                {
                    break;
                }

                if (oPoint != null && oPoint.Expected.Value.CurrentValue == dExpected && oPoint.ZoneName == sZoneName)
                {
                    ixResult++;
                }
            }

            TestPointResult oResult = null;

            // remember every result we've used and skip it if we see it layer
            HashSet<F6tResultInfoImpedanceMTA> cUsed = new HashSet<F6tResultInfoImpedanceMTA>();

            // search through and see if the point value matches - that's not suffcient of course, it's possible that there are more than one of an 
            // expected value, so we use an index until we find one
            while (ixResult-- >= 0)
            {
                oResult = null;
                double dfMinDiff = 0.0;

                foreach (TestPointResult oTestResult in cResults)
                {
                    F6tResultInfoImpedanceMTA oTestInfo = (F6tResultInfoImpedanceMTA)oTestResult.PrimaryResult;
                    if (oTestInfo != null && oTestInfo.ZoneName == sZoneName)
                    {
                        double dfExpectedOhm = Math.Abs(oTestInfo.Expected);
                        if (cUsed.Contains(oTestInfo))
                        {
                            continue;
                        }

                        double dfDiff = Math.Abs(dfExpectedOhm - dExpected);
                        if (oResult == null || dfDiff < dfMinDiff)
                        {
                            oResult = oTestResult;
                            dfMinDiff = dfDiff;
                        }
                    }
                }

                F6tResultInfoImpedanceMTA oIgnoredInfo = oResult == null ? null : (F6tResultInfoImpedanceMTA)oResult.PrimaryResult;
                if (oResult != null && ValueEquals(oTest, oIgnoredInfo.Expected, dExpected))
                {
                    cUsed.Add(oIgnoredInfo);
                    continue;
                }

                oResult = null;
                break;
            }

            if (ixResult < 0)
            {
                return oResult;
            }

            return null;
        }

        /// <summary>
        /// IVF variant. It counts points whose multiple equals dMultiple, ranks results by how
        /// close their multiple is, and confirms with the three-decimal ValueEquals; zone names
        /// play no part.
        /// </summary>
        protected TestPointResult GetIVFPoint(ProtectionSuiteTestBase oTest, EFaultType eTestPointFaultType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
            double dMultiple)
        {
            if (cResults == null || ixPoint < 0)
            {
                return null;
            }

            if (!IsShowingResult)
            {
                return null;
            }

            // simple logic - if we are not worrying about test points, just grab the result with the given index
            if (m_bIsHistoryUsage || !bHasPoints || F6Dispatcher.RunningTest)
            {
                if (ixPoint >= cResults.Count)
                {
                    return null;
                }

                return cResults[ixPoint];
            }

            int ixResult = 0;
            int ixTestPoint = 0;

            foreach (F6tTestPointIVF oPoint in oTest.F6tTestPointsList(eTestPointFaultType))
            {
                if (ixTestPoint++ >= ixPoint)
                {
                    break;
                }

                if (oPoint != null && oPoint.Multiple.CurrentValue == dMultiple)
                {
                    ixResult++;
                }
            }
            TestPointResult oResult = null;
            
            // remember every result we've used and skip it if we see it layer
            HashSet<F6tResultInfoIVF> cUsed = new HashSet<F6tResultInfoIVF>();

            // search through and see if the point value matches - that's not suffcient of course, it's possible that there are more than one of an 
            // expected value, so we use an index until we find one
            while (ixResult-- >= 0)
            {
                oResult = null;
                double dfMinDiff = 0.0;
                foreach (TestPointResult oTestResult in cResults)
                {
                    F6tResultInfoIVF oTestInfo = (F6tResultInfoIVF)oTestResult.PrimaryResult;
                    if (oTestInfo == null || cUsed.Contains(oTestInfo))
                    {
                        continue;
                    }

                    double dfDiff = Math.Abs(oTestInfo.Multiple - dMultiple);
                    if (oResult == null || dfDiff < dfMinDiff)
                    {
                        oResult = oTestResult;
                        dfMinDiff = dfDiff;
                    }
                }

                F6tResultInfoIVF oIgnoredInfo = oResult == null ? null : (F6tResultInfoIVF)oResult.PrimaryResult;
                if (oResult != null && ValueEquals(oIgnoredInfo.Multiple, dMultiple))
                {
                    cUsed.Add(oIgnoredInfo);
                    continue;
                }

                oResult = null;
                break;
            }

            if (ixResult < 0)
            {
                return oResult;
            }

            return null;
        }


        /// <summary>
        /// Directional variant. Points come from the list for the element's fault type, but
        /// counting and result candidates are both limited to the test point's fault type. Matching
        /// uses the expected value rounded to one decimal, or exact for transducer tests.
        /// </summary>
        protected TestPointResult GetDirectionalPoint(ProtectionSuiteTestBase oTest, EFaultType  eElementFaultType, EFaultType eTestPointFaulType, List<TestPointResult> cResults, int ixPoint, bool bHasPoints,
                    double dExpected)
        {
            if (cResults == null || ixPoint < 0)
            {
                return null;
            }

            if (!IsShowingResult)
            {
                return null;
            }

            // simple logic - if we are not worrying about test points, just grab the result with the given index
            if (m_bIsHistoryUsage || !bHasPoints || F6Dispatcher.RunningTest)
            {
                if (ixPoint >= cResults.Count)
                {
                    return null;
                }

                return cResults[ixPoint];
            }

            int ixResult = 0;
            int ixTestPoint = 0;

            foreach (F6tTestPointDirectional oPoint in oTest.F6tTestPointsList(eElementFaultType))
            {
                if (ixTestPoint++ >= ixPoint)
                {
                    break;
                }

                if (oPoint != null && oPoint.Expected.Value.CurrentValue == dExpected && oPoint.FaultType == eTestPointFaulType )
                {
                    ixResult++;
                }
            }

            TestPointResult oResult = null;

            // remember every result we've used and skip it if we see it layer
            HashSet<F6tResultInfoDirectional> cUsed = new HashSet<F6tResultInfoDirectional>();

            // search through and see if the point value matches - that's not suffcient of course, it's possible that there are more than one of an 
            // expected value, so we use an index until we find one
            while (ixResult-- >= 0)
            {
                oResult = null;
                double dfMinDiff = 0.0;

                foreach (TestPointResult oTestResult in cResults)
                {
                    F6tResultInfoDirectional oTestInfo = (F6tResultInfoDirectional)oTestResult.PrimaryResult;

                    if (oTestInfo != null && eTestPointFaulType == oTestInfo.FaultType)
                    {
                        double dfExpected = Math.Abs(oTestInfo.Expected);
                       
                        if (cUsed.Contains(oTestInfo))
                        {
                            continue;
                        }

                        double dfDiff = Math.Abs(dfExpected - dExpected);
                        if (oResult == null || dfDiff < dfMinDiff)
                        {
                            oResult = oTestResult;
                            dfMinDiff = dfDiff;
                        }
                    }
                }

                F6tResultInfoDirectional oIgnoredInfo = oResult == null ? null : (F6tResultInfoDirectional)oResult.PrimaryResult;

                if (oResult != null && ValueEquals(oTest, oIgnoredInfo.Expected, dExpected))
                {
                    cUsed.Add(oIgnoredInfo);
                    continue;
                }

                oResult = null;
                break;
            }

            if (ixResult < 0)
            {
                return oResult;
            }

            return null;
        }


        /// <summary>
        /// Asks for a file name and saves the plot's metafile image in the format given by the
        /// dialog's filter index: 1 is BMP, 3 is JPEG, and 2 or any other index is PNG. Nothing is
        /// written if the dialog is cancelled. The SR filter text must list its entries in that
        /// order for the choice to match the format.
        /// </summary>
        protected void ExportPlot(Plot oPlot)
        {
            // unfortunately not all plots export, so we have to create an image of the plot
            Image oImage = oPlot.GetMetaFile();

            using (SaveFileDialog oDlg = new SaveFileDialog())
            {
                oDlg.AddExtension = true;
                oDlg.Filter = SR.ExportPlot_Filter;
                // The second filter entry, PNG in the switch below, is preselected.
                oDlg.FilterIndex = 2;
                oDlg.RestoreDirectory = true;
                oDlg.CheckPathExists = true;
                oDlg.OverwritePrompt = true;
                oDlg.ValidateNames = true;

                // Shown modally with the top-level control as owner.
                DialogResult eRes = oDlg.ShowDialog(TopLevelControl);
                if (DialogResult.OK == eRes)
                {
                    // use the selected extension to determine the image file format
                    System.Drawing.Imaging.ImageFormat eFormat = System.Drawing.Imaging.ImageFormat.Png;
                    switch (oDlg.FilterIndex)
                    {
                        case 1:
                            eFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                        case 2:
                        default:
                            eFormat = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                        case 3:
                            eFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                    }

                    oImage.Save(oDlg.FileName, eFormat);
                }
            }
        }

        /// <summary>
        /// Returns the first open application form whose runtime type is exactly oFormType, or
        /// null. Forms of derived types do not match.
        /// </summary>
        protected Form GetOpenForm(Type oFormType)
        {
            foreach (Form oTestForm in Application.OpenForms)
            {
                if (oTestForm.GetType() == oFormType)
                {
                    return oTestForm;
                }
            }

            return null;
        }

        /// <summary>
        /// Passes the selected point index and fault type to the phasor window and then calls
        /// NotifyModelChanged(false). This only happens when m_oPhasor is set and some form of type
        /// F6tPhasor is open; otherwise the call does nothing.
        /// </summary>
        public void UpdateF6tPhasor(int iSelectedTestPointIndex, EFaultType eSelectedFaultType)
        {
            if (m_oPhasor != null && GetOpenForm(typeof(F6tPhasor)) != null)
            {
                m_oPhasor.SelectedTestPointIndex = iSelectedTestPointIndex;
                m_oPhasor.SelectedFaultType = eSelectedFaultType;
                NotifyModelChanged(false);
            }
        }

        /// <summary>
        /// Closes the first open form of exactly this type, if there is one; the lookup runs a
        /// second time to get the form to close.
        /// </summary>
        public void CloseForm(Type oFormType)
        {
            if (GetOpenForm(oFormType) != null)
            {
                GetOpenForm(oFormType).Close();
            }
        }

        /// <summary>
        /// Compares the values rounded to one decimal place,
        /// or exactly for transducer tests
        /// </summary>
        private bool ValueEquals(ProtectionSuiteTestBase oTest, double dfValue1, double dfValue2)
        {
            // based on extensive testing, this is the appropriate way to test for test points - we have TransducerTestPoint that doesn't round to 1 digit
            // every other point round to 1 digit
            if (oTest is TransducerTestBase)
            {
                // Transducer test points are compared exactly.
                return dfValue1 == dfValue2;
            }
            else
            {
                // Other tests round to one decimal. For example, 12.34 and 12.26 both round to
                // 12.3 and match, while 12.34 and 12.36 give 12.3 and 12.4 and do not.
                return Math.Round(dfValue1, 1) == Math.Round(dfValue2, 1);
            }
        }

        /// <summary>
        /// Three-decimal comparison used for differential bias values and IVF multiples. For
        /// example, 1.2344 and 1.2341 both give 1.234 and match.
        /// </summary>
        private bool ValueEquals(double dfValue1, double dfValue2)
        {
            return Math.Round(dfValue1, 3) == Math.Round(dfValue2, 3);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F6LeafControlBase));
            this.imgListSortArrows = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // imgListSortArrows
            // 
            this.imgListSortArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSortArrows.ImageStream")));
            this.imgListSortArrows.TransparentColor = System.Drawing.Color.Magenta;
            this.imgListSortArrows.Images.SetKeyName(0, "SmUpArrow.bmp");
            this.imgListSortArrows.Images.SetKeyName(1, "SmDnArrow.bmp");
            // 
            // F6LeafControlBase
            // 
            this.Name = "F6LeafControlBase";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
