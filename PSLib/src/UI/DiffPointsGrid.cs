/*
 * Shows the test points of a differential characteristic test in two bound grids, one per plot,
 * with a tab strip that picks the phase whose results fill the actual, error and pass/fail
 * columns. ResyncToModel binds a test and sets grid visibility, headers and fault type. It then
 * rebuilds the lower grid, and the upper grid when visible, through the base class, which reaches
 * ResyncGrid and ResyncActuals via the ResyncGridToModel override. A tab change reruns only
 * SetFaultType and ResyncActuals. Layout stays suppressed until the first ResyncToModel, and
 * LayoutThisControl then stacks the tabs, upper grid and lower grid. The row and column constants
 * are shared by every method and index both grids alike.
 */
#region Imported Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;

#endregion // Imported Namespaces

namespace Obsaro.PSLib.UI
{
   /// <summary>
   /// Grid control specialized for differential characteristic.
   /// </summary>
   public class DiffPointsGrid : F6LeafControlBase, ICellChangeListener
   {
      #region Members

      /// <summary>
      /// Rows 1 to 3 are the banner and two header rows, so point rows start at row 4. The column
      /// constants below must match the designer's column layout.
      /// </summary>
      private const int s_ixRow1stItem = 4;
      /// <summary>
      /// Command names passed to SetButtonBinding: ADDMULTI, INSERT and DELALL go on the header
      /// buttons, and INSERT and DELETE go on each point row.
      /// </summary>
      private const string INSERT = "Insert";
      private const string DELETE = "Delete";
      private const string ADDMULTI = "AddMulti";
      private const string DELALL = "DelAll";
      /// <summary>
      /// Column indexes used on both grids. Their values 1 to 11 match the designer's ColCount of
      /// 11, and column 0 is hidden in InitializeGrids.
      /// </summary>
      private const int INS = 1;
      private const int NUM = 2;
      private const int PNT = 3;
      private const int EXP = 4;
      private const int ACT = 5;
      private const int ERR = 6;
      private const int PF = 7;
      private const int MIN = 8;
      private const int MAX = 9;
      private const int SEV = 10;
      private const int DEL = 11;
      /// <summary>
      /// Row indexes of the banner and the two header rows. HD3 is also the row count the upper
      /// grid is cut back to before its point rows are added.
      /// </summary>
      private const int BNR = 1;
      private const int HD2 = 2;
      private const int HD3 = 3;
      protected int m_iDefaultActualOpColWidth;
      protected int m_ixRow1stPoint;
      protected int m_ixRowSortHeaderCell;
      protected int m_ixColSortHeaderCell;
      /// <summary>
      /// Set by SetUsage. It decides whether actuals are cleared or filled in ResyncGrid and in the
      /// tab handler.
      /// </summary>
      private bool m_bIsOverviewUsage = false;
      /// <summary>
      /// Starts true so that layout passes raised during construction and loading return at once,
      /// before any test is bound.
      /// </summary>
      private bool m_bIgnoreLayout = true;
      /// <summary>
      /// Written by SetFaultType from the selected tab and read by ResyncActuals when it asks
      /// GetResults for matching results.
      /// </summary>
      private EFaultType m_eFaultType = EFaultType.eFaultTypeA;
      private Syncfusion.Windows.Forms.Tools.TabControlAdv tctrlPhase;
      private Syncfusion.Windows.Forms.Tools.TabPageAdv tpgA;
      private Syncfusion.Windows.Forms.Tools.TabPageAdv tpgB;
      private Syncfusion.Windows.Forms.Tools.TabPageAdv tpgC;
      private Syncfusion.Windows.Forms.Tools.TabPageAdv tpgABC;
      private BoundGrid gridUpper;
      private BoundGrid gridLower;
      private Syncfusion.Reflection.TypeLoader designTimeTabTypeLoader;
      private IContainer components = null;

      /// <summary>
      /// Casts the base field m_oTest, which ResyncToModel assigns. Every method that reads point
      /// or result data goes through this property.
      /// </summary>
      private F6tDifferentialCharTest DiffTest
      {
         get { return (F6tDifferentialCharTest)m_oTest; }
      }

      /// <summary>
      /// Takes the upper grid's exact width even when that grid is hidden. The designer gives both
      /// grids the same column widths.
      /// </summary>
      public int GridPreferredWidth
      {
         get
         {
            return gridUpper.ExactWidth + 10;
         }
      }

      /// <summary>
      /// Get or set the fault type shown by the grid.
      /// </summary>
      public EFaultType SelectedFaultType
      {
         // The setter only stores the value. It does not change the selected tab or resync, and
         // the next SetFaultType call replaces it with the tab's fault type.
         get { return m_eFaultType; }
         set { m_eFaultType = value; }
      }

      #endregion // Members

      #region Events

      /// <summary>
      /// Raised when any of the test point values are changed.
      /// </summary>
      public event EventHandler ValuesChanged;

      /// <summary>
      /// Raised when user requests selected test point to be navigated to.
      /// </summary>
      public event EventHandler NavigateTestPointsRequested;

      /// <summary>
      /// Raised when user requests a point linked record to be added.
      /// </summary>
      public event EventHandler AddPointRequested;

      #endregion // Events

      #region Construction

      /// <summary>
      /// Construct a new instance of this class.
      /// </summary>
      public DiffPointsGrid()
      {
         // The designer code must run first, because InitializeGrids configures the grids that it
         // creates.
         InitializeComponent();
         InitializeGrids();
         InitializeLiterals();

         // The handler reads DiffTest and the point counts, so a tab change has content to show
         // only after a test has been bound.
         tctrlPhase.SelectedIndexChanged += new EventHandler(tctrlPhase_SelectedIndexChanged);
      }

      /// <summary>
      /// ResyncGrid and the tab handler read both flags, so this must be called before
      /// ResyncToModel for the grids to be built in the intended mode.
      /// </summary>
      public void SetUsage(bool bIsOverview, bool bIsHistory)
      {
         // The phase tabs are shown only in overview usage. The flag and the visibility are set
         // together.
         tctrlPhase.Visible = m_bIsOverviewUsage = bIsOverview;
         m_bIsHistoryUsage = bIsHistory;
         // The insert and delete columns are hidden whenever the grid is read-only overview or
         // history.
         gridUpper.HideCols[INS] = gridUpper.HideCols[DEL] = bIsOverview || bIsHistory;
         gridLower.HideCols[INS] = gridLower.HideCols[DEL] = bIsOverview || bIsHistory;
      }

      public void SetConditions(TestRun oTestRun, F6tDifferentialCharTest oTest)
      {

      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         // The tabs and both grids are pinned to the left edge, and LayoutThisControl later
         // realigns the tabs.
         this.tctrlPhase.Top = this.tctrlPhase.Left = this.gridUpper.Left = this.gridLower.Left = 0;
         // The tab control is shrunk to just its tab strip, since the pages hold no content.
         this.tctrlPhase.Height -= this.tctrlPhase.TabPages[0].ClientRectangle.Height;

         // Removes the borders from the point cell of the last upper row.
         gridUpper[gridUpper.RowCount, PNT].Borders.All = StyledGrid.s_oBorderNone;
      }

      /// <summary>
      /// Every layout pass repositions the tabs and grids, and LayoutThisControl returns early
      /// until a test is bound.
      /// </summary>
      protected override void OnLayout(LayoutEventArgs e)
      {
         base.OnLayout(e);
         LayoutThisControl();
      }

      private void tctrlPhase_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // Both grids are refreshed inside one update block, so the redraw happens once after the
         // fault type and both plots change.
         StyledGrid.BeginUpdate(this.gridUpper, this.gridLower);
         SetFaultType();
         // As in a full resync, the overview fills actuals only in history or with the overlay
         // preference on. The upper plot is resynced only when it is shown, because its rows
         // exist only then.
         if (m_bIsHistoryUsage || m_bIsOverviewUsage && ProtSuite.SessionF6Preferences.OverlayLatestResult || !m_bIsOverviewUsage)
         {
            ResyncActuals(EPlotType.Lower, this.gridLower);
            if (this.gridUpper.Visible)
               ResyncActuals(EPlotType.Upper, this.gridUpper);
         }
         StyledGrid.EndUpdate(this.gridUpper, this.gridLower);
      }

      private void grid_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
      {
      }

      private void grid_CellClick(object oSender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
      {
      }

      protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
      {
         base.HandlePreferencesChanged(e);
         // Only plain preference changes are examined. Other hints fall through to the base
         // handling alone.
         if (e.Hint == Obsaro.Preferences.EPreferenceHint.Preferences)
         {
            // The tolerance display preference changes what the cells show, so a full resync is
            // required.
            if (e.IsItemEqual(Obsaro.F6.Preferences.EPreferenceItemF6.ShowExpectedActualTolerance))
               ResyncToModel();
         }
      }

      /// <summary>
      /// Sync user interface to model.
      /// </summary>
      public void ResyncToModel(TestBase oTest)
      {
         // The test is stored first because DiffTest, and with it every step below, reads m_oTest.
         m_oTest = oTest;

         // The upper plot is used only for Method5 (Icharact < Ibias), and never for Ibias/Idiff
         // plots.
         this.gridUpper.Visible = DiffTest.TestMethod == EDiffTestMethod.Method5 && !(DiffTest.PlotType == EDiffPlot.IbiasVsIdiff);
         // When both grids show, the lower grid's banner row is hidden so that the banner appears
         // only once.
         this.gridLower.HideRows[BNR] = this.gridUpper.Visible;
         // The ABC tab is enabled only for single-phase differential functions.
         this.tctrlPhase.TabPages[3].TabEnabled = DiffTest.DifferentialFunction.NumberOfPhases == EPhases.SinglePhase;

         // The fault type is taken from the current tab before any grid is rebuilt, so
         // ResyncActuals reads the results for the visible phase.
         SetFaultType();
         // Headers depend only on the plot type, so they are set once per bind rather than per
         // grid rebuild.
         UpdateGridHeaders();

         // Layout is skipped until a test has been bound. Before that, DiffTest is null and the
         // grid heights mean nothing.
         m_bIgnoreLayout = false;
         // The lower grid is resynced every time, and the upper grid only when the visibility test
         // above made it visible.
         base.ResyncSingleGridToModel(this.gridLower, false);
         if (this.gridUpper.Visible)
            base.ResyncSingleGridToModel(this.gridUpper, false);
      }

      /// <summary>
      /// Only the lower grid maps to the lower plot, and any other grid passed in is treated as the
      /// upper plot.
      /// </summary>
      protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
      {
         if (oGrid == gridLower)
            ResyncGrid(EPlotType.Lower, oGrid);
         else
            ResyncGrid(EPlotType.Upper, oGrid);
      }

      private void ResyncGrid(EPlotType ePlot, BoundGrid oGrid)
      {
         // The number of rows to create equals the number of this plot's points, and may be zero.
         int iCount = PointCount(ePlot);

         if (ePlot == EPlotType.Lower)
         {
            // Rows from the first point row on are rebuilt, and then one row is inserted per point
            // of this plot.
            oGrid.Rows.RemoveRange(s_ixRow1stItem, oGrid.RowCount - 1);
            // One empty row is inserted per point, starting at the first point row, so the rows
            // below the headers match the point list.
            oGrid.Rows.InsertRange(s_ixRow1stItem, iCount);
         }
         else
         {
            // upper plot special case - start over at zero data rows
            oGrid.RowCount = HD3;
            // Example: with 4 upper points the count goes from 3 to 3 + 4 = 7, and rows 4 to 7
            // become point rows.
            oGrid.RowCount = oGrid.RowCount + iCount;
         }
         // The number column of every point row is styled as a row header.
         oGrid.SetBaseStyle(EGridBaseStyle.RowHeader, GridRangeInfo.Cells(s_ixRow1stItem, NUM, oGrid.RowCount, NUM));

         // Counts only points of this plot. It serves both as the row offset from s_ixRow1stItem
         // and as the number shown minus one.
         int ixRow = 0;
         foreach (F6tTestPointDifferential oPoint in DiffTest.TestPoints)
         {
            if (oPoint.PointGrid == (ePlot == EPlotType.Upper ? EDiffPointGrid.Upper : EDiffPointGrid.Lower))
            {
               // Example: the third lower point in test order lands on row 4 + 2 = 6.
               int ixActualRow = s_ixRow1stItem + ixRow;

               // The displayed number is 1-based within this plot, not the point's index in the
               // whole test.
               oGrid.SetCellValue(ixActualRow, NUM, (ixRow + 1).ToString());
               // Bindings pass this control as the listener and format the values to three
               // decimals. Expected, Min and Max bind to the point's expected value and its
               // tolerance bounds.
               oGrid.SetDecimalBinding(ixActualRow, PNT, this, null, oPoint, "IbiasIpIs", "0.000");
               oGrid.SetDecimalBinding(ixActualRow, EXP, this, null, oPoint.Expected, "Value", "0.000");
               oGrid.SetCellReadOnly(ixActualRow, EXP, true); // value is off of characteristic line
               oGrid.SetDecimalBinding(ixActualRow, MIN, this, null, oPoint.Expected.Tolerance, "Minus", "0.000");
               oGrid.SetDecimalBinding(ixActualRow, MAX, this, null, oPoint.Expected.Tolerance, "Plus", "0.000");

               // In the overview, unless the latest result is overlaid (or this is history),
               // actuals are shown empty.
               if (m_bIsOverviewUsage && !ProtSuite.SessionF6Preferences.OverlayLatestResult && !m_bIsHistoryUsage)
                  ClearActualsColumns(oGrid, ixActualRow);

               // The row buttons carry the 0-based row within this plot as their tag. The header
               // insert button uses -1.
               oGrid.SetButtonBinding(ixActualRow, INS, this, ixRow, ECustomCellModel.ImageButton, new string[] { INSERT });
               oGrid.SetButtonBinding(ixActualRow, DEL, this, ixRow, ECustomCellModel.Button, new string[] { DELETE });

               ixRow++;
            }
         }

         // Actuals are filled in only when results exist. In the overview this happens only if
         // this is history or the overlay preference is on.
         if (DiffTest.HasAnyResults)
            if (m_bIsHistoryUsage || m_bIsOverviewUsage && ProtSuite.SessionF6Preferences.OverlayLatestResult || !m_bIsOverviewUsage)
               ResyncActuals(ePlot, oGrid);
      }

      private void ResyncActuals(EPlotType ePlot, BoundGrid oGrid)
      {
         // One result row is filled for each point of this plot, in the same order ResyncGrid
         // used.
         int planned = PointCount(ePlot);
         // Results are read as one block per phase tab. A block holds the lower plot's run, and
         // the upper plot's run after it when the upper grid is visible.
         // Example: 5 lower and 4 upper points, upper grid visible, tab B (index 1): lower rows
         // read from 1*(5+4) = 9, upper rows from 9+5 = 14.
         int resultsPerPhase = tctrlPhase.SelectedIndex * (PointCount(EPlotType.Lower) + (gridUpper.Visible ? PointCount(EPlotType.Upper) : 0));
         // The upper plot's run follows the lower one inside the same phase block, so it is offset
         // by the lower plot's run.
         resultsPerPhase = ePlot == EPlotType.Upper ? resultsPerPhase + PointCount(EPlotType.Lower) : resultsPerPhase;
         // A null list means no result carries the selected fault type, and every row's actual
         // columns are cleared instead.
         List<TestPointResult> results = GetResults(m_eFaultType);
         // index is the 0-based row within this plot, matching ixRow in ResyncGrid.
         for (int index = 0; index < planned; index++)
         {
            int ixActualRow = s_ixRow1stItem + index;
            if (results == null)
            {
               ClearActualsColumns(oGrid, ixActualRow);
            }
            else
            {
               double dPercentMax = 0.0;
               // Picks the index-th point of this plot in test order, so the expected value
               // matches the row that ResyncGrid built for it.
               F6tExpectedValue oExpected = DiffTest.TestPoints.Where(oPoint => oPoint.PointGrid == (ePlot == EPlotType.Upper ? EDiffPointGrid.Upper : EDiffPointGrid.Lower)).ElementAt(index).Expected;
               // The index comes only from the block arithmetic above. The result list must hold
               // at least start+planned entries laid out in that order.
               F6tResultInfoDifferential oResult = (F6tResultInfoDifferential)DiffTest.CurrentTestRun.TestPointResults[resultsPerPhase].PrimaryResult;
               // isPercent tells PassFailImage whether to return the percent error or the absolute
               // error.
               var isPercent = oResult.ErrorType == ETolerance.Percent;
               // The actual cell is blanked first so that a point that did not operate shows no
               // stale value from an earlier tab.
               oGrid.SetCellValue(ixActualRow, ACT, string.Empty);
               double dActual = 0;
               // Only an operated result gets an actual and an error cell. Otherwise dActual stays
               // 0 for the pass/fail evaluation.
               if (oResult.Operation == EResultOperation.Operation)
               {
                  // The actual is shown to three decimals, and the error cell is bound to the
                  // percent or absolute error according to the result's tolerance type.
                  dActual = oResult.Actual;
                  oGrid.SetCellValue(ixActualRow, ACT, dActual, "0.000");
                  if (oResult.ErrorType == ETolerance.Percent)
                     oGrid.SetDecimalBinding(ixActualRow, ERR, this, null, oResult, "ErrorPercent", "0.00");
                  else
                     oGrid.SetDecimalBinding(ixActualRow, ERR, this, null, oResult, "Error", "0.000");
                  // The error comes from the result, so the cell is read-only.
                  oGrid.SetCellReadOnly(ixActualRow, ERR, true);
               }
               // The image index is the pass/fail verdict cast to int, and it is set for operated
               // and non-operated results alike.
               oGrid.SetImageIndex(ixActualRow, PF, PassFailImage(oResult, dActual, oExpected, isPercent, ref dPercentMax));
            }
            // Each grid row takes the next consecutive result, so row k of this plot reads result
            // start+k.
            resultsPerPhase += 1;
         }
      }

      public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
      {
      }

      /// <summary>
      /// Count test points that are in one plot.
      /// </summary>
      private int PointCount(EPlotType ePlot)
      {
         // Uses the same plot filter as ResyncGrid and ResyncActuals, so all three agree on row
         // count and order. A test with no points of the plot gives 0.
         int pointCount = 0;
         foreach (F6tTestPointDifferential oPoint in DiffTest.TestPoints)
            if (oPoint.PointGrid == (ePlot == EPlotType.Upper ? EDiffPointGrid.Upper : EDiffPointGrid.Lower))
               pointCount++;
         return pointCount;
      }

      /// <summary>
      /// The EPassFail value is cast directly to an image index in the pass/fail image list. A null
      /// result gives eNotEvaluated. In history the stored verdict is used, and dError is left
      /// untouched.
      /// </summary>
      protected int PassFailImage(F6tResultInfoValue oResult, double dActual, F6tExpectedValue oExpected, bool bIsPercent, ref double dError)
      {
         // Stays NotRun when no result object is given.
         EPassFail ePF = EPassFail.NotRun;
         if (oResult != null)
         {
            if (IsHistory)
               ePF = oResult.PassFail;
            else
            {
               // The target and both tolerance bounds are read as current values from the expected
               // value.
               double dMagTarget = oExpected.Value.CurrentValue;
               double dMagMin = oExpected.Tolerance.Minus.CurrentValue;
               double dMagMax = oExpected.Tolerance.Plus.CurrentValue;
               double dErrorTemp = 0.0;
               double dErrorPercent = 0.0;

               // The result evaluates the verdict against the expected operation and the tolerance
               // types. It also returns both the absolute and the percent error.
               ePF = oResult.EvaluatePassFail(oExpected.Operation,
                                              dActual,
                                              dMagTarget,
                                              oExpected.Tolerance.MaxType,
                                              dMagMax,
                                              oExpected.Tolerance.MinType,
                                              dMagMin,
                                              out dErrorTemp, out dErrorPercent);
               // dError receives the percent error or the absolute error, according to the
               // tolerance type of the result.
               dError = bIsPercent ? dErrorPercent : dErrorTemp;
            }
         }
         return (int)ePF;
      }

      private void SelectRow(int ixRow)
      {
      }

      protected void SetTestConditionsChangedCue(int ixStartCol, int ixEndCol, int ixTopHeaderRow)
      {
      }

      protected void ResyncMultipleTestPointValues(int ixRow1stPoint, int ixValCol)
      {
      }

      protected void ResyncTestPointsFooter(int iStartCol, int iEndCol, bool bAlwaysAddRow)
      {
      }

      protected void SetupExpectedCell(int ixRow, int ixCol, ICellChangeListener oListener,
                                       ExpectedValue oExpected, ResultInfoValue oResult,
                                       ETestPointType eResultType, bool bHasCharacteristic)
      {
      }

      protected void SetupActualCell(int ixRow, int ixCol, ICellChangeListener oListener, ResultInfoValue oResult, ETestPointType eResultType)
      {
      }

      protected void HandleValueChange(object oDataSource, int ixRow)
      {
      }

      protected void HandleTapMultipleEvent()
      {
      }

      protected void HandleShowAmplitudeEvent()
      {
      }

      /// <summary>
      /// The lower grid shows the first quantity in the point column and the second in the expected
      /// and actual columns. The upper grid shows them the other way round. An unlisted
      /// characteristic type leaves the headers empty.
      /// </summary>
      private void UpdateGridHeaders()
      {
         // Both stay null for a plot type not listed below, so the six header cells are then set
         // to null text.
         string upper = null;
         string lower = null;
         switch (this.DiffTest.PlotType)
         {
            case EDiffPlot.IbiasVsIdiff:
               upper = "Ibias";
               lower = "Idiff";
               break;
            case EDiffPlot.IpVsIs:
               upper = "Ip";
               lower = "Is";
               break;
            case EDiffPlot.Ip1VsIs1:
               upper = @"Ip'";
               lower = @"Is'";
               break;
         }
         // Replaces the designer's header texts. Example: for IpVsIs the lower grid shows Ip in
         // the point column and Is in expected and actual, and the upper grid shows Is and Ip.
         this.gridLower[HD3, PNT].Text = upper;
         this.gridLower[HD3, EXP].Text = lower;
         this.gridLower[HD3, ACT].Text = lower;
         this.gridUpper[HD3, PNT].Text = lower;
         this.gridUpper[HD3, EXP].Text = upper;
         this.gridUpper[HD3, ACT].Text = upper;
      }

      /// <summary>
      /// Notify interested parties that user changed a value.
      /// </summary>
      protected void OnValuesChanged()
      {
         // The event is raised with this control as sender and null arguments, so handlers must
         // not read the EventArgs.
         if (ValuesChanged != null)
            ValuesChanged(this, null);
      }

      /// <summary>
      /// Notify interested parties that user changed the selected point.
      /// </summary>
      protected void OnSelectionChanged()
      {
      }

      /// <summary>
      /// Notify interested parties that user changed the selected point via F-keys.
      /// </summary>
      protected void OnNavigateTestPoints()
      {
         // Raised with null arguments, like ValuesChanged.
         if (NavigateTestPointsRequested != null)
            NavigateTestPointsRequested(this, null);
      }

      /// <summary>
      /// Notify interested parties that user wants to add a test point.
      /// </summary>
      protected void OnAddPointRequested()
      {
         // Raised with null arguments, like the other notifications.
         if (AddPointRequested != null)
            AddPointRequested(this, null);
      }
      #endregion // Events

      #region Windows Generated Code

      /// <summary>
      /// Designer-built layout: a four-page phase tab control and two grids with 7 rows, 11 columns
      /// and identical column widths. The grid headers span rows 1 to 3. In the lower grid, row 7
      /// holds a checkbox and a tolerance-type label. In the upper grid, row 7 is a 2 px invisible
      /// row.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new Container();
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
         this.tctrlPhase = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
         this.tpgA = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
         this.tpgB = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
         this.tpgC = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
         this.tpgABC = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
         this.gridUpper = new Obsaro.UI.Grid.BoundGrid();
         this.gridLower = new Obsaro.UI.Grid.BoundGrid();
         this.designTimeTabTypeLoader = new Syncfusion.Reflection.TypeLoader(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.tctrlPhase)).BeginInit();
         this.tctrlPhase.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.gridUpper)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridLower)).BeginInit();
         this.SuspendLayout();
         // 
         // tctrlPhase
         // 
         this.tctrlPhase.ActiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
         this.tctrlPhase.ActiveTabFont = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Bold);
         this.tctrlPhase.Controls.Add(this.tpgA);
         this.tctrlPhase.Controls.Add(this.tpgB);
         this.tctrlPhase.Controls.Add(this.tpgC);
         this.tctrlPhase.Controls.Add(this.tpgABC);
         this.tctrlPhase.FixedSingleBorderColor = System.Drawing.Color.Black;
         this.tctrlPhase.Font = new System.Drawing.Font("Tahoma", 10.69307F);
         this.tctrlPhase.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
         this.tctrlPhase.ItemSize = new System.Drawing.Size(50, 20);
         this.tctrlPhase.Location = new System.Drawing.Point(25, 0);
         this.tctrlPhase.Name = "tctrlPhase";
         this.tctrlPhase.Padding = new System.Drawing.Point(6, 0);
         this.tctrlPhase.Size = new System.Drawing.Size(388, 27);
         this.tctrlPhase.TabIndex = 2;
         this.tctrlPhase.TabPanelBackColor = System.Drawing.Color.AliceBlue;
         this.tctrlPhase.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererWhidbey);
         // 
         // tpgA
         // 
         this.tpgA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.tpgA.Font = new System.Drawing.Font("Tahoma", 10.69307F);
         this.tpgA.Image = null;
         this.tpgA.ImageSize = new System.Drawing.Size(16, 16);
         this.tpgA.Location = new System.Drawing.Point(1, 23);
         this.tpgA.Name = "tpgA";
         this.tpgA.ShowCloseButton = true;
         this.tpgA.Size = new System.Drawing.Size(385, 2);
         this.tpgA.TabIndex = 1;
         this.tpgA.Text = "     A     ";
         this.tpgA.ThemesEnabled = false;
         // 
         // tpgB
         // 
         this.tpgB.Image = null;
         this.tpgB.ImageSize = new System.Drawing.Size(16, 16);
         this.tpgB.Location = new System.Drawing.Point(1, 23);
         this.tpgB.Name = "tpgB";
         this.tpgB.ShowCloseButton = true;
         this.tpgB.Size = new System.Drawing.Size(385, 2);
         this.tpgB.TabIndex = 2;
         this.tpgB.Text = "     B     ";
         this.tpgB.ThemesEnabled = false;
         // 
         // tpgC
         // 
         this.tpgC.Image = null;
         this.tpgC.ImageSize = new System.Drawing.Size(16, 16);
         this.tpgC.Location = new System.Drawing.Point(1, 23);
         this.tpgC.Name = "tpgC";
         this.tpgC.ShowCloseButton = true;
         this.tpgC.Size = new System.Drawing.Size(385, 2);
         this.tpgC.TabIndex = 3;
         this.tpgC.Text = "     C     ";
         this.tpgC.ThemesEnabled = false;
         // 
         // tpgABC
         // 
         this.tpgABC.Image = null;
         this.tpgABC.ImageSize = new System.Drawing.Size(16, 16);
         this.tpgABC.Location = new System.Drawing.Point(1, 23);
         this.tpgABC.Name = "tpgABC";
         this.tpgABC.ShowCloseButton = true;
         this.tpgABC.Size = new System.Drawing.Size(385, 2);
         this.tpgABC.TabIndex = 4;
         this.tpgABC.Text = "    ABC    ";
         this.tpgABC.ThemesEnabled = false;
         // 
         // gridUpper
         // 
         this.gridUpper.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnSelectedCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell)));
         this.gridUpper.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ReadOnlyCurrentCell;
         this.gridUpper.ColCount = 11;
         this.gridUpper.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 21)});
         this.gridUpper.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2)});
         this.gridUpper.DefaultColWidth = 100;
         this.gridUpper.DefaultRowHeight = 23;
         this.gridUpper.ForceGridToExactSize = false;
         this.gridUpper.ForceVerticalFitToParent = false;
         this.gridUpper.ForeColor = System.Drawing.SystemColors.ControlText;
         this.gridUpper.HighlightFrozenLine = false;
         this.gridUpper.HMargin = 10;
         this.gridUpper.HorizontalThumbTrack = true;
         this.gridUpper.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
         this.gridUpper.HScrollPixel = true;
         this.gridUpper.Location = new System.Drawing.Point(0, 35);
         this.gridUpper.MaxRows = -1;
         this.gridUpper.Name = "gridUpper";
         this.gridUpper.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
         this.gridUpper.Properties.MarkColHeader = false;
         this.gridUpper.Properties.MarkRowHeader = false;
         gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
         gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
         gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
         gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(11);
         gridRangeStyle3.StyleInfo.BaseStyle = "InvisibleEnabled";
         gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
         gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
         gridRangeStyle4.StyleInfo.Text = "$Test Points";
         gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
         gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
         gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle6.StyleInfo.Text = "#";
         gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
         gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle7.StyleInfo.Text = "Point";
         gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
         gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle8.StyleInfo.Text = "$Expected";
         gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
         gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle9.StyleInfo.Text = "$Actual";
         gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 7);
         gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
         gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle11.StyleInfo.Text = "$Tolerance";
         gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
         gridRangeStyle12.StyleInfo.BaseStyle = "";
         gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
         gridRangeStyle13.StyleInfo.BaseStyle = "";
         gridRangeStyle13.StyleInfo.Text = "";
         gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 3, 11);
         gridRangeStyle14.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
         gridRangeStyle15.StyleInfo.BaseStyle = "";
         gridRangeStyle15.StyleInfo.Text = "";
         gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
         gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle16.StyleInfo.Text = "Is";
         gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5);
         gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle17.StyleInfo.Text = "Ip";
         gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
         gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle18.StyleInfo.Text = "$Error [%]";
         gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
         gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle19.StyleInfo.Text = "P/F";
         gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
         gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle20.StyleInfo.Text = "$Min";
         gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
         gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle21.StyleInfo.Text = "$Max";
         gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
         gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle22.StyleInfo.Text = "$Severity";
         gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
         gridRangeStyle23.StyleInfo.BaseStyle = "Invisible";
         this.gridUpper.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle23});
         this.gridUpper.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeLastColToAutoFit | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ProportionalColResizing) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHiddenCols) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHiddenRows)));
         this.gridUpper.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.gridUpper.RowCount = 7;
         this.gridUpper.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 2)});
         this.gridUpper.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.Default;
         this.gridUpper.Size = new System.Drawing.Size(669, 163);
         this.gridUpper.SizingParent = this;
         this.gridUpper.SmartSizeBox = false;
         this.gridUpper.TabIndex = 3;
         this.gridUpper.ThemesEnabled = true;
         this.gridUpper.UseNewLayoutApproach = false;
         this.gridUpper.VerticalThumbTrack = true;
         this.gridUpper.VMargin = 10;
         this.gridUpper.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
         this.gridUpper.VScrollPixel = true;
         this.gridUpper.WatermarkString = null;
         this.gridUpper.WrapByColumns = false;
         // 
         // gridLower
         // 
         this.gridLower.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnSelectedCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell)));
         this.gridLower.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ReadOnlyCurrentCell;
         this.gridLower.ColCount = 11;
         this.gridLower.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 21)});
         this.gridLower.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 8, 7, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2)});
         this.gridLower.DefaultColWidth = 100;
         this.gridLower.DefaultRowHeight = 23;
         this.gridLower.ForceGridToExactSize = false;
         this.gridLower.ForceVerticalFitToParent = false;
         this.gridLower.ForeColor = System.Drawing.SystemColors.ControlText;
         this.gridLower.HighlightFrozenLine = false;
         this.gridLower.HMargin = 10;
         this.gridLower.HorizontalThumbTrack = true;
         this.gridLower.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
         this.gridLower.HScrollPixel = true;
         this.gridLower.Location = new System.Drawing.Point(0, 206);
         this.gridLower.MaxRows = -1;
         this.gridLower.Name = "gridLower";
         this.gridLower.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
         this.gridLower.Properties.MarkColHeader = false;
         this.gridLower.Properties.MarkRowHeader = false;
         gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
         gridRangeStyle24.StyleInfo.BaseStyle = "InvisibleEnabled";
         gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
         gridRangeStyle25.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(11);
         gridRangeStyle26.StyleInfo.BaseStyle = "InvisibleEnabled";
         gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
         gridRangeStyle27.StyleInfo.BaseStyle = "TableBanner";
         gridRangeStyle27.StyleInfo.Text = "$Test Points";
         gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
         gridRangeStyle28.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
         gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle29.StyleInfo.Text = "#";
         gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
         gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle30.StyleInfo.Text = "Point";
         gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
         gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle31.StyleInfo.Text = "$Expected";
         gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
         gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle32.StyleInfo.Text = "$Actual";
         gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 7);
         gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
         gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle34.StyleInfo.Text = "$Tolerance";
         gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
         gridRangeStyle35.StyleInfo.BaseStyle = "";
         gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
         gridRangeStyle36.StyleInfo.BaseStyle = "";
         gridRangeStyle36.StyleInfo.Text = "";
         gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 3, 11);
         gridRangeStyle37.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
         gridRangeStyle38.StyleInfo.BaseStyle = "";
         gridRangeStyle38.StyleInfo.Text = "";
         gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
         gridRangeStyle39.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle39.StyleInfo.Text = "Ip";
         gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5);
         gridRangeStyle40.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle40.StyleInfo.Text = "Is";
         gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
         gridRangeStyle41.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle41.StyleInfo.Text = "$Error [%]";
         gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
         gridRangeStyle42.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle42.StyleInfo.Text = "P/F";
         gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
         gridRangeStyle43.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle43.StyleInfo.Text = "$Min";
         gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
         gridRangeStyle44.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle44.StyleInfo.Text = "$Max";
         gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
         gridRangeStyle45.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle45.StyleInfo.Text = "$Severity";
         gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
         gridRangeStyle46.StyleInfo.BaseStyle = "Checkbox";
         gridRangeStyle46.StyleInfo.Description = "$Use multiple of Iref";
         gridRangeStyle46.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
         gridRangeStyle46.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
         gridRangeStyle46.StyleInfo.Text = "";
         gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 4, 7, 6);
         gridRangeStyle47.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 8);
         gridRangeStyle48.StyleInfo.BaseStyle = "RowHeader2";
         gridRangeStyle48.StyleInfo.Text = "$Tolerance type";
         this.gridLower.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
         this.gridLower.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeLastColToAutoFit | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ProportionalColResizing) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHiddenCols) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHiddenRows)));
         this.gridLower.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.gridLower.RowCount = 7;
         this.gridLower.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 15)});
         this.gridLower.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.Default;
         this.gridLower.Size = new System.Drawing.Size(669, 190);
         this.gridLower.SizingParent = this;
         this.gridLower.SmartSizeBox = false;
         this.gridLower.TabIndex = 4;
         this.gridLower.ThemesEnabled = true;
         this.gridLower.UseNewLayoutApproach = false;
         this.gridLower.VerticalThumbTrack = true;
         this.gridLower.VMargin = 10;
         this.gridLower.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
         this.gridLower.VScrollPixel = true;
         this.gridLower.WatermarkString = null;
         this.gridLower.WrapByColumns = false;
         // 
         // designTimeTabTypeLoader
         // 
         this.designTimeTabTypeLoader.InvokeMemberName = "TabStyleName";
         // 
         // DiffPointsGrid
         // 
         this.BackColor = System.Drawing.Color.AliceBlue;
         this.Controls.Add(this.gridLower);
         this.Controls.Add(this.gridUpper);
         this.Controls.Add(this.tctrlPhase);
         this.Name = "DiffPointsGrid";
         this.Size = new System.Drawing.Size(702, 395);
         ((System.ComponentModel.ISupportInitialize)(this.tctrlPhase)).EndInit();
         this.tctrlPhase.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.gridUpper)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridLower)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Both grids get the same setup inside one update block: column 0 and row 0 are hidden,
      /// pass/fail image cells are made, and header buttons and tips are set.
      /// </summary>
      private void InitializeGrids()
      {
         StyledGrid.BeginUpdate(gridUpper, gridLower);

         // Upper grid
         gridUpper.HideCols[0] = gridUpper.HideRows[0] = true;
         // This overrides the designer's false value for both grids.
         gridUpper.UseNewLayoutApproach = true;
         // Every cell of the pass/fail column becomes an image cell backed by the shared pass/fail
         // image list, which SetImageIndex later indexes.
         gridUpper.MakeImageCells(GridRangeInfo.Col(PF), GeneralImagesHelper.PassFailImageList, -1);
         // The header buttons sit in rows 2 and 3 of the insert and delete columns, above the
         // per-row buttons.
         gridUpper.SetButtonBinding(HD2, INS, this, null, ECustomCellModel.AddMultipleButton, new string[] { ADDMULTI });
         // Tag -1 marks the header insert button, as opposed to the row inserts that carry their
         // row index.
         gridUpper.SetButtonBinding(HD3, INS, this, -1, ECustomCellModel.ImageButton, new string[] { INSERT });
         gridUpper.SetButtonBinding(HD3, DEL, this, null, ECustomCellModel.DeleteAllButton, new string[] { DELALL });

         gridUpper.SetCellTipText(HD2, INS, "$Add multiple points");
         gridUpper.SetCellTipText(HD3, DEL, "$Delete all test points");

         // Lower grid
         gridLower.HideCols[0] = gridLower.HideRows[0] = true;
         gridLower.UseNewLayoutApproach = true;
         gridLower.MakeImageCells(GridRangeInfo.Col(PF), GeneralImagesHelper.PassFailImageList, -1);
         gridLower.SetButtonBinding(HD2, INS, this, null, ECustomCellModel.AddMultipleButton, new string[] { ADDMULTI });
         gridLower.SetButtonBinding(HD3, INS, this, -1, ECustomCellModel.ImageButton, new string[] { INSERT });
         gridLower.SetButtonBinding(HD3, DEL, this, null, ECustomCellModel.DeleteAllButton, new string[] { DELALL });

         gridLower.SetCellTipText(HD2, INS, "$Add multiple points");
         gridLower.SetCellTipText(HD3, DEL, "$Delete all test points");

         StyledGrid.EndUpdate(false, this.gridUpper, this.gridLower);
      }

      private void InitializeLiterals()
      {
      }

      protected void HookGridEvents(BoundGrid oGrid, int ixRow1stPoint, int ixRowSortHeaderCell, int ixColSortHeaderCell)
      {
      }

      /// <summary>
      /// Tab index maps to fault type: 0 to 2 for phases A to C, 3 (ABC) for eNoFault. Any other
      /// index keeps the previous fault type.
      /// </summary>
      private void SetFaultType()
      {
         // The tab order A, B, C, ABC set in the designer fixes this mapping. SelectedIndex also
         // drives the result offset in ResyncActuals.
         switch (tctrlPhase.SelectedIndex)
         {
            case 0:
               m_eFaultType = EFaultType.eFaultTypeA;
               break;
            case 1:
               m_eFaultType = EFaultType.eFaultTypeB;
               break;
            case 2:
               m_eFaultType = EFaultType.eFaultTypeC;
               break;
            case 3:
               m_eFaultType = EFaultType.eNoFault;
               break;
            default:
               break;
         }
      }

      /// <summary>
      /// Returns the whole result list, not a filtered one, as soon as any result matches the fault
      /// type. It returns null when there is no run, no list, or no match.
      /// </summary>
      private List<TestPointResult> GetResults(EFaultType eFaultType)
      {
         // Each result's primary result is cast to F6tResultInfoValue to read its fault type, and
         // the scan stops at the first match.
         if (this.DiffTest.CurrentTestRun != null)
            if (this.DiffTest.CurrentTestRun.TestPointResults != null)
               foreach (TestPointResult oResult in this.DiffTest.CurrentTestRun.TestPointResults)
                  if (((F6tResultInfoValue)oResult.PrimaryResult).FaultType == eFaultType)
                     return this.DiffTest.CurrentTestRun.TestPointResults;
         // A null return makes ResyncActuals clear every actual row instead of reading results.
         return null;
      }

      /// <summary>
      /// Used by ResyncGrid for overview rows without overlay and by ResyncActuals when no result
      /// matches the fault type. It leaves the actual and error cells empty and read-only.
      /// </summary>
      private void ClearActualsColumns(BoundGrid oGrid, int ixRow)
      {
         oGrid.SetCellValue(ixRow, ACT, string.Empty);
         oGrid.SetCellValue(ixRow, ERR, string.Empty);
         oGrid.SetCellReadOnly(ixRow, ACT, true);
         oGrid.SetCellReadOnly(ixRow, ERR, true);
         // Image index 0 is the empty pass/fail image used for cleared rows.
         oGrid.SetImageIndex(ixRow, PF, 0);
      }

      /// <summary>
      /// Layout the grids as needed to receive width and height reductions.
      /// Assumes the grids were laid out correctly before reductions were made.
      /// </summary>
      private void LayoutThisControl()
      {
         // The layout is ignored until the first ResyncToModel, because it measures rows that
         // exist only after binding.
         if (m_bIgnoreLayout)
            return;

         // 190 px equals the lower grid's designer height.
         const int miMinGridHeight = 190;

         // The position and size changes below are applied as one layout.
         this.SuspendLayout();

         // A hidden tab strip takes no height, and the upper grid then starts at the top.
         int upperPhaseHeight = this.tctrlPhase.Visible ? this.tctrlPhase.Height : 0;
         // The scrollbar height is added to each grid's exact height as slack.
         int upperGridHeight = this.gridUpper.Visible ? StyledGrid.HScrollbarHeight + this.gridUpper.ExactHeight : 0;
         int lowerGridHeight = StyledGrid.HScrollbarHeight + this.gridLower.ExactHeight;

         // The upper grid is placed directly under the tab strip, or at 0 when the tabs are
         // hidden. The lower grid's position is derived from it below.
         this.gridUpper.Top = this.tctrlPhase.Visible ? this.tctrlPhase.Bottom : 0;
         // When the content is too tall for the control (with 5 px of margin), heights are
         // reduced. With two grids, each gets 190-15 = 175 px. Otherwise the lower grid gets the
         // space below the tabs.
         if (upperGridHeight + lowerGridHeight + upperPhaseHeight > this.Height - 5)
         {
            // Example with one grid in a 395 px control with 27 px tabs: upperGridHeight is 0, so
            // the lower grid gets Max(395 - 27, 0) = 368 px.
            if (this.gridUpper.Visible)
            {
               lowerGridHeight = miMinGridHeight - 15;
               upperGridHeight = lowerGridHeight;
            }
            else
               lowerGridHeight = Math.Max(this.Height - upperPhaseHeight, upperGridHeight);
         }

         // Each grid is sized within the control width and its computed height.
         if (this.gridUpper.Visible)
            this.gridUpper.FitExactWithinSize(this.Width, upperGridHeight);

         // The lower grid sits 10 px below the upper grid, or takes the upper grid's place when
         // the upper grid is hidden.
         this.gridLower.Top = this.gridUpper.Visible ? this.gridUpper.Bottom + 10 : this.gridUpper.Top;
         this.gridLower.FitExactWithinSize(this.Width, lowerGridHeight);

         // Align left edges of gridLower and phase tabs.
         if (this.tctrlPhase.Visible)
         {
            // The tabs start after the insert column and span the insert to severity columns, so
            // they line up over the point columns.
            this.tctrlPhase.Left = this.gridUpper.Left + this.gridLower.ColWidths[INS];
            // The tab width is the sum of the upper grid's widths from the insert column through
            // the severity column.
            this.tctrlPhase.Width = this.gridUpper.ColWidths.GetTotal(INS, SEV);
         }
         // The false argument resumes layout without forcing another layout pass, so this method
         // does not trigger itself again.
         this.ResumeLayout(false);
      }
   }
}
