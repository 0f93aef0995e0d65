/*
 * Shows a transducer test's points as rows of an editable grid, with a one-row grid above it that
 * binds the test's tolerance type. OnLoad styles both grids, writes the header texts and stacks
 * the grids vertically. After that, ResyncToModel rebuilds the tolerance grid, then the points
 * grid, where ResyncPointsGrid hides columns by test kind, recreates one row per point and fills
 * each row through ResyncResultRow. User edits and button clicks arrive in CellChanged, which
 * changes LatestTest (insert, multi-add, drop, clear, tolerance changes) and then reports through
 * NotifyModelChanged. In history usage the rows show stored results, and multi-add and clear-all
 * are refused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using Obsaro.UI.Grid;
using Obsaro.F6.Preferences;
using Obsaro.Util;
using System.Collections.Generic;
using Obsaro.UI.Shared;
using Obsaro.F6.Model;
using Obsaro.Preferences;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.UI
   {
   public class TransducerPointsGrid : TransducerPointsGridBase
      {
      #region Private Members

      //Base points constants
      private const int BNR = SEL;
      /// <summary>
      /// The header row indices reuse the first three column numbers: the banner is row 1, HD2 is
      /// row 2 and HD3 is row 3. So s_ixRow1stPoint is 4, and point index i sits in grid row i + 4.
      /// </summary>
      private const int HD2 = ADD;
      private const int HD3 = ROW;

      //The first 1-based row index of an actual test point row
      private const int s_ixRow1stPoint = HD3 + 1;

      IContainer components;
      /// <summary>
      /// gridPoints holds the header rows, one row per test point and two footer rows carrying the
      /// total test time. gridTolerance is the single-row grid whose cell (1, 2) is bound to the
      /// test's tolerance type.
      /// </summary>
      private Obsaro.UI.Grid.BoundGrid gridPoints;
      private Obsaro.UI.Grid.BoundGrid gridTolerance;
         
      #endregion Private Members

      #region Constants

      //Points column constants
      private const int SEL = 1;          //X - row selected for editing
      private const int ADD = 2;          //x - add button to insert point
      private const int ROW = 3;          //# - 1-based row indices
      private const int TINP = 4;         //T-input
      private const int TOUT = 5;         //T-output
      /// <summary>
      /// TESV and AAMP are both column 6. The Test Values heading in row HD2 and the amplitude
      /// heading in row HD3 sit over the same column, so hiding TESV hides the amplitude too.
      /// </summary>
      private const int TESV = 6;         //X - Test values: A-square;phase angle
      private const int AAMP = 6;         //A-amp
      private const int PHAS = 7;         //A-phase
      private const int DUR = 8;          //S-Duration
      private const int OVR = 9;          //X - Duration default checkbox
      private const int TOL = 10;          //T-Tolerance
      private const int SEV = 11;          //S-Severity
      private const int MINP = 12;          //M-Input
      private const int MOUT = 13;          //m-Output
      private const int DIFF = 14;         //T-Difference
      private const int PF = 15;         //B-Pass/Fail status
      private const int DROP = 16;         //D-delete Drop a row

      private const int TOTL = DUR; //Total test time label column

      #endregion Constants
      #region File Local Members

      /// <summary>
      /// Data-member names given to the button bindings; CellChanged receives them as sDataMember
      /// and switches on them to pick the command.
      /// </summary>
      private const string     ADD_PT                = "ADD";
      private const string     DROP_PT               = "DROP";
      private const string     ADD_MULTI_PT          = "AddMulti";
      private const string     DELALL                = "DelAll";
      private const string     EDITALLTOL            = "EditAllToler";

      #endregion File Local Members
      #region Public members

      /// <summary>
      /// Maps between a 0-based point index and a grid row: a selected row 6 gives index 2, and any
      /// header row gives -1. The setter adds 4 to values from 0 to RowCount - 4 and passes -1 for
      /// anything else.
      /// </summary>
      public int SelectedTestPoint
         {
         get
	         {
            //Return base if in point section and not banner
            //Else return -1
            if(gridPoints.SelectedRow < s_ixRow1stPoint)
               {
               return -1;
               }
            return gridPoints.SelectedRow - s_ixRow1stPoint;
	         }
         set
	         {
            gridPoints.SelectRow((0 <= value && 
                                 value <= (gridPoints.RowCount-s_ixRow1stPoint))?
                                 value + s_ixRow1stPoint : -1);
	         }
         }

      /// <summary>
      /// Space the host needs to show the whole points grid: the grid's offset inside this control,
      /// plus its exact height, plus a 20-pixel margin. PreferredWidth does the same horizontally.
      /// </summary>
      public int PreferredHeight
         {
         get
	         {
            return 20 + gridPoints.Top + gridPoints.ExactHeight;
	         }
         }

      public int PreferredWidth
         {
         get
	         {
            return 20 + gridPoints.Left + gridPoints.ExactWidth;
	         }
         }

      #endregion Public memebers
      #region Public & Protected Properties
      /// <summary>
      /// Decides whether InitializeGrids creates the header add, multi-add, clear and
      /// edit-tolerance buttons, and whether the per-row add and drop columns are shown.
      /// InitializeGrids runs only from OnLoad, so this must be set before the control loads for
      /// the header buttons to appear.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool AddDropVisible
         {
         get;
         set;
         }

      #endregion Public & Protected Properties
      #region Public Methods

      /// <summary>
      /// m_oGrid points at gridPoints, so the dialog placement in CellChanged measures cells of the
      /// points grid. The two handlers keep the selection on point rows and make the input heading
      /// sort the points.
      /// </summary>
      public TransducerPointsGrid()
         {
         InitializeComponent();
         m_oGrid = gridPoints;
         gridPoints.SelectedRowChanged += grid1_SelectedRowChanged;
         gridPoints.CellClick += grid_CellClick;
         }

      /// <summary>
      /// Order matters: the grids are styled before the literals are written. gridPoints is placed
      /// 5 pixels below gridTolerance, and gridTolerance is then shifted right by
      /// ColWidths.GetTotal(0, 2), the width reported for the columns before the row-number column.
      /// </summary>
      protected override void OnLoad(EventArgs e)
         {
         base.OnLoad(e);
         InitializeGrids();
         InitializeLiterals();
         gridPoints.ExpandTableBanners();        

         gridPoints.Left = 5;
         gridPoints.Top = 5  + gridTolerance.Bottom;

         gridTolerance.Left = gridPoints.Left + gridPoints.ColWidths.GetTotal(0, 2);
         }

      /// <summary>
      /// Keeps a point row selected. Clearing the selection from a point row restores the old row,
      /// and a move onto a header row selects the first point row instead. Only a move to a point
      /// row reaches OnSelectionChanged.
      /// </summary>
      void grid1_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
         {
         if (e.NewRow < 0 && e.OldRow >= s_ixRow1stPoint)
            {
            gridPoints.SelectRow(e.OldRow);
            return;
            }

         if (e.NewRow < s_ixRow1stPoint)
            {
            gridPoints.SelectRow(s_ixRow1stPoint);
            return;
            }

         this.OnSelectionChanged();
         }

      /// <summary>
      /// A click on the Input heading (row HD3, column TINP) sorts LatestTest's points and reports
      /// a model change; history usage ignores it.
      /// </summary>
      private void grid_CellClick(object oSender, GridCellClickEventArgs e)
         {
         if (!m_bIsHistoryUsage)
            {
            if (e.RowIndex == HD3 && e.ColIndex == TINP)
               {
               LatestTest.SortTestPoints();
               this.NotifyModelChanged(true);
               }
            }
         }

      /// <summary>
      /// Rebuilds the tolerance grid first, then the points grid, then calls SetTitle; both grids
      /// pass true to ResyncSingleGridToModel.
      /// </summary>
      protected override void ResyncToModel()
         {
         ResyncSingleGridToModel(gridTolerance, true);
         ResyncSingleGridToModel(gridPoints, true);
         
         SetTitle();
         }
      
      /// <summary>
      /// Dispatches by grid identity: any grid other than gridTolerance is treated as the points
      /// grid.
      /// </summary>
      protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
         {
         if(Object.ReferenceEquals(oGrid, gridTolerance))
            {
            ResyncToleranceGrid();
            return;
            }

         ResyncPointsGrid();
         return;
         }

      /// <summary>
      /// Returns without touching the grid when there is no test or no metering info. preferLatest
      /// is the history test in history usage and decides manual entry and the output column's
      /// editability, while the column hiding reads LatestTest.
      /// </summary>
      private void ResyncPointsGrid()
         {
         if (this.LatestTest == null || this.LatestTest.MeteringInfo == null)
            return;

         Int32 oldPointCount = NumPoints;
         Int32 oldSelectedRow = gridPoints.SelectedRow;
         var preferLatest = m_bIsHistoryUsage ? HistoryTest : LatestTest;
         bool bIsManualEntryTest = preferLatest.IsManualEntry;

         InitializeGridOnTransducerOutputRange(bIsManualEntryTest);

         // The amplitude column (shared index 6) shows only for power functions. The phase column
         // shows for power functions and for power factor.
         gridPoints.HideCols[TESV] = !this.LatestTest.IsPowerFunction;
         gridPoints.HideCols[PHAS] = !this.LatestTest.IsPowerFunction &&
                                        !(LatestTest.MeteringInfo.TransducerFunction == ETransducerFunction.PowerFactor);
         gridPoints.HideCols[ADD] = gridPoints.HideCols[DROP] = !AddDropVisible;
         
         gridPoints.TrimRows(s_ixRow1stPoint, 2);
         if (oldPointCount != 0)
            {
            gridPoints.Rows.InsertRange(s_ixRow1stPoint, oldPointCount);

            // The rows are three headers, the points and two footers. With 3 points RowCount is 3
            // + 3 + 2 = 8, so ixRowOuputLast is 8 - 2 = 6, the last point row.
            int ixRowOuputLast = gridPoints.RowCount - 2;
            // The output column stays editable only for an analog test whose characteristic type
            // is None; any other test makes TOUT read-only on the point rows.
            if(!(preferLatest is TransducerTestAnalog) || 
               ((AnalogMeteringInfo)preferLatest.MeteringInfo).CharacteristicType != ETransducerCharacteristic.None)          
               {          
               gridPoints.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stPoint, TOUT, ixRowOuputLast, TOUT));
               }

            gridPoints.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stPoint, TESV, ixRowOuputLast, PHAS));
            gridPoints.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stPoint, MINP, ixRowOuputLast, PF));
            gridPoints.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stPoint, ROW, ixRowOuputLast, ROW));
            for (int ixResultRow = 0; ixResultRow < oldPointCount; ixResultRow++)
               {
               ResyncResultRow(ixResultRow);
               }
            }

         // Reselects the previous row by its grid position. After the point count changes, the
         // same row number is selected, not necessarily the same point.
         if (oldSelectedRow >= s_ixRow1stPoint)
            {
            gridPoints.SelectRow(oldSelectedRow);
            }

         SetTotalTestTime(this.gridPoints, this.gridPoints.RowCount, DIFF);
         }

      private void ResyncToleranceGrid()
         { 
         // In history mode the selector binds to HistoryTest, otherwise to LatestTest. Edits come
         // back to CellChanged as "ToleranceType", which adjusts LatestTest's tolerances.
         TransducerTestBase preferLatestTest =  this.IsHistory ? HistoryTest : LatestTest;
         gridTolerance.SetEnumBinding(1, 2, this, null, preferLatestTest, "ToleranceType", F6Shared.Localizer,
                                      typeof(ETransducerToleranceType));
         }
      
      /// <summary>
      /// Resyncs one transducer grid Point row to the model.
      /// </summary>
      /// <param name="ixPoint">point index (0-based)</param>
      protected override void ResyncResultRow(int ixPoint)
         {
         // Fills grid row 4 + ixPoint from the point's plan and, when present, its result. An
         // index with no test point leaves the row untouched.
         var oSelectedPoint = this.GetTestPoint(ixPoint);
         if (oSelectedPoint == null)
            {
            return;
            }
         var oExpectedValue = oSelectedPoint.Expected;
         var oResult = GetTransducerResult(ixPoint);
         bool bNoResult = oResult == null;
         bool bNoExpected = !IsHistory || bNoResult ? oExpectedValue == null : false;          
         int ixRow = (s_ixRow1stPoint - 0) + ixPoint;
         bool bPercentTolerance;
                  
         gridPoints.SetCellValue(ixRow, ROW, ixPoint + 1);

         gridPoints.SetCellReadOnly(ixRow, TINP, IsHistory || this.ReadOnly);
         SetupTargetCells(
            ixRow,
            TINP, 
            TOUT, 
            this,
            oSelectedPoint, 
            oResult,
            LatestTest.MeteringInfo.TransducerFunction == ETransducerFunction.PowerFactor);

         SetupActualCell( ixRow, MINP, MOUT, this, oResult );

         // Power functions get amplitude and phase cells, power factor gets only the phase cell,
         // and other functions leave both columns alone, since ResyncPointsGrid hides them.
         if(LatestTest.IsPowerFunction)
            {
            SetupPowerAmplitudeAndPhase(ixRow, TESV, PHAS, ixPoint, oResult);
            }
         else if (LatestTest.MeteringInfo.TransducerFunction == ETransducerFunction.PowerFactor)
            {
            this.SetupPhase(ixRow, PHAS, ixPoint);
            }

         SetupDuration(ixRow, ixPoint, oSelectedPoint, oResult);

         // Percent mode comes from the result's tolerance type in history and from the plan's
         // expected value otherwise. A missing object counts as Undefined, which is not percent.
         bPercentTolerance = (IsHistory ? 
                              (oResult == null ? ETolerance.Undefined : oResult.ToleranceType) :
                              (oExpectedValue == null ? ETolerance.Undefined : oExpectedValue.ToleranceType)) == ETolerance.Percent;

         double dDifference = 0;
         // GetPassFailImage also returns the difference through dDifference. It starts at 0 and
         // stays the displayed value unless history overrides it below.
         gridPoints.SetImageIndex(ixRow, PF, GetPassFailImage(oResult, oSelectedPoint, bPercentTolerance, ref dDifference));

         if (AddDropVisible)
            {
            gridPoints.SetButtonBinding(ixRow, ADD, this, ixPoint, ECustomCellModel.AddItemCellModel, ADD_PT);
            gridPoints.SetButtonBinding(ixRow, DROP, this, ixPoint, ECustomCellModel.RemoveItemCellModel, DROP_PT);

            }

         // gui values not covered in the binding functions:

         if (IsHistory && !bNoResult)
            {
            // History rows show the stored error instead: ErrorPercent when the tolerance is in
            // percent, Error otherwise.
            dDifference = bPercentTolerance ? oResult.ErrorPercent : oResult.Error;
            }

         //normalize difference to percent tolerance based on test value and not target value
         if (LatestTest.ToleranceType == ETransducerToleranceType.PercentOfMaximum && !bNoResult)
            {
            // Percent-of-maximum differences are rescaled against the result's
            // ValueForPercentTolerance: a difference of 0.5 with a value of 200 becomes 0.5 / 2 =
            // 0.25. With no result, the difference is shown unscaled.
            dDifference /= oResult.ValueForPercentTolerance / 100.0;
            }

         // The escaped percent sign in the format is a literal, so the number is shown as stored,
         // with no multiplication by 100.
         gridPoints.SetCellValue(ixRow, DIFF, dDifference, "0.00##\\%");
         if (IsHistory)
            {
            // The tolerance cell binds to Plus on the result in history and on the plan's
            // tolerance otherwise. CopyPlusToMinus relies on this same split to cast its data
            // source.
            gridPoints.SetDecimalBinding(ixRow, TOL, this, ixPoint, oResult, "Plus", "0.0##\\%");
            }
         else
            {
            gridPoints.SetDecimalBinding(ixRow, TOL, this, ixPoint, oSelectedPoint.Expected.Tolerance, "Plus", "0.0##\\%");
            }

         // Severity is bound to the plan's expected value in both modes, history included.
         gridPoints.SetBaseStyle(ixRow, SEV, EGridBaseStyle.ComboExclusive);
         gridPoints.SetEnumBinding(ixRow, SEV, this, null, oSelectedPoint.Expected, "Severity", F6Shared.Localizer,
                                                   typeof(ESeverity), "SHORT", ESeverity.Undefined); 
         }

      protected override void SetTitle()
         {
         bool bShowLastResults = true;

         if (m_oTestRun != null)
            {
            if (!m_bIsHistoryUsage)
               {
               if (TestPlanBase.SessionF6Preferences.OverlayLatestResult)
                  {
                  bShowLastResults = m_oTestRun.TimeStamp_utc == DateTime.MinValue;
                  }
               }
            else
               {
               bShowLastResults = false;
               }
            }
         }

      /// <summary>
      /// Writes the override checkbox and the duration cell for one row. An overridden point binds
      /// Duration with scale 1000.0; CellChanged seeds it with 1000 times the default seconds, so a
      /// default of 2.5 s is stored as 2500 and shown as 2.5 s. The cell ends up editable only when
      /// the point overrides the default, in either mode.
      /// </summary>
      private void SetupDuration(int ixRow, int ixPoint, TransducerTestPoint oPoint, ResultInfoTransducerPointValue oResult)
         {
         // Clears whatever style the previous call left on the override cell, because the cell
         // alternates between a blank text cell in history and a bound checkbox otherwise.
         gridPoints[ixRow, OVR].ResetBaseStyle();
         if (m_bIsHistoryUsage)
            {
            gridPoints.SetCellValue(ixRow, OVR, string.Empty, true);
            }
         else
            {
            gridPoints.SetCheckBoxBinding(ixRow, OVR, this, ixPoint, oPoint, "OverrideDefaultDuration");
            gridPoints.SetCellTipText(ixRow, OVR, Obsaro.F6.LocalizedStrings.SR.TransdPt_Override_TT);
            }
         gridPoints.SetCellReadOnly(ixRow, DUR, false);

         string sFormat = string.Format("0.0 {0}", CysaRo.LocalizedStrings.SR.EDisplayUnitsTime_Seconds_SYMBOL);
         if (m_bIsHistoryUsage && oResult != null)
            {
            gridPoints.SetCellValue(ixRow, DUR, oResult.Duration, sFormat);
            }
         else
            {
            if (oPoint.OverrideDefaultDuration)
               {
               gridPoints.SetScaledBinding(ixRow, DUR, this, null, oPoint, 
                  "Duration", sFormat, 1000.0);
               }
            else
               {
               gridPoints.SetCellValue(ixRow, DUR,((TransducerTestBase)m_oTest).GetDefaultDuration_s(ixPoint), sFormat);
               }
            }
         gridPoints.SetCellReadOnly(ixRow, DUR, !oPoint.OverrideDefaultDuration);
         }

      /// <summary>
      /// Handles every edit and button press from both grids. The first switch reacts to bound data
      /// members; the second runs only when not ReadOnly and handles the button commands and value
      /// edits. bModelChanged collects whether NotifyModelChanged reports a change, and branches
      /// that return early skip the notification entirely.
      /// </summary>
      public override void CellChanged(BoundGrid oSrcGrid,
                                    Int32 ixRow,
                                    Int32 ixCol,
                                    Object oDataSource,
                                    String sDataMember,
                                    Object oTag,
                                    Object oNewValue,
                                    Object oOldValue)
         {
         bool bModelChanged = false;
         // ixPoint is meaningful only for point rows. Header rows give negative values (row 3
         // gives -1), so the button commands use oTag instead.
         Int32 ixPoint = ixRow - s_ixRow1stPoint;
         switch (sDataMember)
            {
            case "Plus":
               //Tolerance values on the measurement profile tab are symetrical and not editable, so
               //mimic plus tolerance.
               this.CopyPlusToMinus(oDataSource);
               this.ReevaluatePoint(ixPoint);
               bModelChanged = true;
               break;
            case "ToleranceType":
               LatestTest.AdjustTolerances();
               bModelChanged = true;
               break;
            // Severity also matches the second switch when not ReadOnly. That branch calls
            // HandleValueChange and returns, so in that case NotifyModelChanged is not reached
            // from here.
            case "Severity":
               this.ReevaluatePoint(ixPoint);
               bModelChanged = true;
               break;
            case BTN_REVERT:
               RevertHistoryToOriginals(LatestTest.ValueForPercentTolerance);
               bModelChanged = true;
               break;
            // Turning the override on seeds Duration with the default seconds times 1000, so the
            // cell starts at the value it already showed. Turning it off leaves Duration as it is.
            // The row and the footer total are then redrawn.
            case "OverrideDefaultDuration":
               {
               Int32 ixSelectedPoint = (Int32)oTag;
               bool bCustomDurOverridden = (bool)oNewValue;
               var oPoint = (TransducerTestPoint)oDataSource;
               if (bCustomDurOverridden)
                  {
                  oPoint.Duration.CurrentValue = 1000.0 * LatestTest.GetDefaultDuration_s(ixSelectedPoint);
                  }
               this.SetupDuration(ixRow, ixSelectedPoint, oPoint, GetTransducerResult(ixSelectedPoint));

               SetTotalTestTime(this.gridPoints, this.gridPoints.RowCount, DIFF);
               
               bModelChanged = true;
               break;
               }
            // A Duration edit only refreshes the total; bModelChanged stays false for it.
            case "Duration":
               SetTotalTestTime(this.gridPoints, this.gridPoints.RowCount, DIFF);
               break;
            }

         if (!ReadOnly)
            {
            switch (sDataMember)
               {
               case ADD_PT:
                  {
                  TransducerTestPoint oPoint = new TransducerTestPoint();
                  // oTag is the clicked row's point index, or -1 for the header button. So the new
                  // point goes right after the clicked one, or at index 0. InitializeNewPoint
                  // receives the relay transducer's tolerance.
                  LatestTest.TestPoints.Insert(1 + (int)oTag, oPoint);
                  LatestTest.InitializeNewPoint(oPoint,LatestTest.Relay.Transducer.Tolerance.CurrentValue);
                  bModelChanged = true;
                  break;
                  }
               case ADD_MULTI_PT:
                  if(m_bIsHistoryUsage)
                     {
                     return;
                     }
                  // The dialog works in the units of the PriSecMode factor. The input range is
                  // multiplied by the factor for the dialog, and the chosen values are divided by
                  // it before being stored.
                  double dPriSecFactor = LatestTest.MeteringInfo.InputUnitsConverter.UnitsFactor(((SessionF6Preferences)TabPanelBase.SessionPreferences).PriSecMode);
                  EMultipointAddRangeText eMultipointAddRangeText = GetMultiPointRangeText(LatestTest.MeteringInfo.TransducerFunction);
                  MultipleTestPointsRange oMultipleSelectRange = new MultipleTestPointsRange(
                           LatestTest.MeteringInfo.InputRange.Minimum.CurrentValue * dPriSecFactor,
                           LatestTest.MeteringInfo.InputRange.Maximum.CurrentValue * dPriSecFactor,
                           6, false, 0, 0);

                  using (AddMultiPointDialog oAddMultipointDialog =
                     new AddMultiPointDialog(oMultipleSelectRange, eMultipointAddRangeText, EPSTestStepType.None, false, EScale.None))
                     {
                     Rectangle oBounds = m_oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
                     oAddMultipointDialog.Location = m_oGrid.PointToScreen(new Point(oBounds.Right, oBounds.Bottom));

                     if (oAddMultipointDialog.ShowDialog(base.Dispatcher.MainForm) != DialogResult.OK)
                        return;

                     oMultipleSelectRange = oAddMultipointDialog.MultipleTestPointsInfo;

                     double dInterval = double.MaxValue;

                     // In evenly spaced mode, 0 to 10 with 6 points gives a step of 10 / 5 = 2;
                     // delta mode uses the delta itself. Both are divided by the factor.
                     dInterval = !oMultipleSelectRange.IsDelta ?
                        (oMultipleSelectRange.MaximumValue - oMultipleSelectRange.MinimumValue) / (oMultipleSelectRange.NumOfTestPoints - 1) / dPriSecFactor :
                        oMultipleSelectRange.DeltaValue / dPriSecFactor;

                     double dValue = oMultipleSelectRange.MinimumValue / dPriSecFactor;

                     // Delta mode counts how many steps fit: 0 to 10 with delta 3 gives
                     // (long)(3.33) + 1 = 4 points, namely 0, 3, 6 and 9.
                     long lValuesTestPoints = !oMultipleSelectRange.IsDelta ?
                        oMultipleSelectRange.NumOfTestPoints :
                        (long)((oMultipleSelectRange.MaximumValue - oMultipleSelectRange.MinimumValue) / oMultipleSelectRange.DeltaValue) + 1;

                     // Replace drops the existing points; otherwise the new points are appended
                     // after them.
                     if (oAddMultipointDialog.Replace)
                        {
                        LatestTest.TestPoints.Clear();
                        }

                     for (int i = 0; i < lValuesTestPoints; i++)
                        {
                        TransducerTestPoint oPoint = new TransducerTestPoint();
                        LatestTest.TestPoints.Add( oPoint);
                        oPoint.Value.CurrentValue = dValue;
                        LatestTest.InitializeNewPoint(oPoint, LatestTest.Relay.Transducer.Tolerance.CurrentValue);
                        dValue = dValue + dInterval;
                        }
                     }

                  // Rebuilds the points grid immediately, passing false for column widths, before
                  // the notification below.
                  base.ResyncSingleGridToModel(gridPoints, false);

                  bModelChanged = true;
                  break;

               case DROP_PT:
                  // A true result from VerifyGridRowDelete cancels the delete.
                  if (VerifyGridRowDelete(oSrcGrid))
                     {
                     return;
                     }

                  // Moves the selection up when it is at or below the dropped row. Dropping the
                  // selected first point selects header row 3, which the selection handler turns
                  // back into row 4.
                  if (gridPoints.SelectedRow >= ixRow)
                     {
                     gridPoints.SelectRow(gridPoints.SelectedRow - 1);
                     }
                  LatestTest.TestPoints.RemoveAt((int)oTag);
                  bModelChanged = true;
                  break;

               case DELALL:
                  if(m_bIsHistoryUsage)
                     {
                     return;
                     }
                  if (VerifyGridRowDelete(oSrcGrid))
                     {
                     return;
                     }
                  LatestTest.TestPoints.Clear();
                  bModelChanged = true;
                  break;

               case EDITALLTOL:
                  // Opens the dialog at the bottom-right corner of the clicked cell. The tolerance
                  // type changes only if the user chose to apply it, and the values are applied to
                  // all points afterwards.
                  using (ApplyToleranceDialog oToleranceDialog = new ApplyToleranceDialog(true))
                     {
                     Rectangle oBounds = m_oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
                     oToleranceDialog.Location = m_oGrid.PointToScreen(new Point(oBounds.Right, oBounds.Bottom)); 
                     if (oToleranceDialog.ShowDialog(base.Dispatcher.MainForm) != DialogResult.OK)
                        return;

                     ToleranceSelectionInfo oToleranceSelectInfo = oToleranceDialog.ToleranceSelectInfo;
                     if (oToleranceSelectInfo.ApplyToleranceType)
                        {
                        LatestTest.ToleranceType = oToleranceSelectInfo.TransducerToleranceType;
                        }

                     LatestTest.ApplyAllToleranceValues(oToleranceSelectInfo);
                     bModelChanged = true;
                     }
                  break;

               case "Expected":
               case "Value":
               case "Severity":
                  // In history, with an index inside m_cResults, value edits first re-evaluate the
                  // stored result. They then hand off to HandleValueChange and return without
                  // NotifyModelChanged.
                  if (IsHistory &&
                        m_cResults != null &&
                        (ixPoint >= 0 && ixPoint < m_cResults.Count))
                     {
                     this.EvaluateResult(GetTransducerResult(ixPoint), 0, LatestTest.ValueForPercentTolerance);
                     }
                  HandleValueChange(oDataSource, ixPoint);
                  return;

               default:
                  //History is considered read only
                  //Any changes to other grids are considered editable if not in read only mode
                  break;
               }
            }
         this.NotifyModelChanged( bModelChanged);
         }

      /// <summary>
      /// Re-evaluates a stored result only in history and only for an index inside m_cResults; in
      /// plan mode it does nothing.
      /// </summary>
      private void ReevaluatePoint(int ixPoint)
         {
         if (IsHistory &&
                  m_cResults != null &&
                  (ixPoint >= 0 && ixPoint < m_cResults.Count))
            {
            this.EvaluateResult(GetTransducerResult(ixPoint), 0, LatestTest.ValueForPercentTolerance);
            }
         }

      /// <summary>
      /// The data source type follows the binding made in ResyncResultRow: a result object in
      /// history, a Tolerances object otherwise. Any other type fails the cast.
      /// </summary>
      private void CopyPlusToMinus(object oDataSource)
         {
         if (IsHistory)
            {
            ResultInfoTransducerPointValue oResultProfile = (ResultInfoTransducerPointValue)oDataSource;
            oResultProfile.Minus = oResultProfile.Plus;
            }
         else
            {
            ((Tolerances)oDataSource).CopyPlusToMinus();
            }
         }

      /// <summary>
      /// Picks the range label for the multi-add dialog. Energy functions share their power
      /// counterpart's label, and any function not listed gets Default.
      /// </summary>
      private EMultipointAddRangeText GetMultiPointRangeText(ETransducerFunction eTransducerFunction)
         {
         switch (eTransducerFunction)
            {
            case ETransducerFunction.Current:
               return EMultipointAddRangeText.Current;
            case ETransducerFunction.Voltage:
               return EMultipointAddRangeText.Voltage;
            case ETransducerFunction.Watt:
            case ETransducerFunction.WattHour:
               return EMultipointAddRangeText.Watt;
            case ETransducerFunction.Var:
            case ETransducerFunction.VarHour:
               return EMultipointAddRangeText.Var;
            case ETransducerFunction.VoltAmp:
            case ETransducerFunction.VoltAmpHour:
               return EMultipointAddRangeText.VoltAmp;
            case ETransducerFunction.Frequency:
               return EMultipointAddRangeText.Frequency;
            case ETransducerFunction.Phase:
               return EMultipointAddRangeText.Angle;
            default:
               return EMultipointAddRangeText.Default;
            }
         }
      #endregion Public Methods
      #region Private Methods

      /// <summary>
      /// Called from OnLoad. The columns from measured input to pass/fail are made read-only, row
      /// and column 0 are hidden, the three header rows are frozen and two footer rows are
      /// declared. The header buttons are bound with tag -1, which ADD_PT turns into an insert at
      /// index 0.
      /// </summary>
      public void InitializeGrids()
         {
         gridPoints.BeginUpdate();
         gridPoints.MakeImageCells(GridRangeInfo.Col(PF), GeneralImagesHelper.PassFailImageList, -1);
         gridPoints.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cols(MINP, PF));

         gridPoints.MarkerColumn = 1;
         gridPoints.HideRows[0] = gridPoints.HideCols[0] = true;
         gridPoints.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth;
         gridPoints.ColWidths[ADD] = StylePreferences.GridButtonCellWidth;
         gridPoints.ColWidths[DROP] = StylePreferences.GridButtonCellWidth;
         gridPoints.HeaderRowCount = gridPoints.Rows.FrozenCount = s_ixRow1stPoint - 1;
         gridPoints.FooterRowCount = 2;
         gridPoints.RowSelectionMode = EGridRowSelectionMode.Single; 
         gridPoints.UseNewLayoutApproach = true;
         gridPoints.Properties.BackgroundColor = Color.AliceBlue;
         if(AddDropVisible)
            {
            gridPoints.SetButtonBinding(HD2, ADD, this, -1, ECustomCellModel.Image, ADD_MULTI_PT);
            gridPoints.SetButtonBinding(HD3, ADD, this, -1, ECustomCellModel.AddItemCellModel, ADD_PT);
            gridPoints.SetButtonBinding(HD3, DROP, this, -1, ECustomCellModel.RemoveMultiCellModel, DELALL);
            gridPoints.SetButtonBinding(HD2, TOL, this, -1, ECustomCellModel.EllipsisCellModel, EDITALLTOL);
            }
         gridPoints.EndUpdate();
         
         gridTolerance.BeginUpdate();
         //our code needs to latch the row zero
         gridTolerance.HideRows[0] = gridTolerance.HideCols[0] = true;
         gridTolerance.ForceGridToExactSize = true;      
         gridTolerance.EndUpdate();
         }

      /// <summary>
      /// Replaces the header texts with localized strings. It runs before any point rows are
      /// inserted, so RowCount here is the last footer row, which gets the total label under DUR.
      /// </summary>
      private void InitializeLiterals()
         {
         gridPoints[BNR, ROW].CellValue = LocalizedStrings.SR.TransdPt_RTitle;
         
         gridPoints[HD2, TINP].CellValue = LocalizedStrings.SR.TransdPt_Target;            
         gridPoints[HD3, TINP].CellValue = LocalizedStrings.SR.TransdPt_Input;
         gridPoints[HD3, TOUT].CellValue = LocalizedStrings.SR.TransdPt_Output;

         gridPoints[HD2, TESV].CellValue = LocalizedStrings.SR.TransdPt_TestValue;

         gridPoints[HD2, DUR].CellValue = LocalizedStrings.SR.TransdPt_Duration;

         gridPoints[HD2, TOL].CellValue = LocalizedStrings.SR.TransdPt_Tolerance;   
         gridPoints[HD2, SEV].CellValue = LocalizedStrings.SR.TransdPt_Severity;   

         gridPoints[HD2, MINP].CellValue = LocalizedStrings.SR.TransdPt_Meas;
         gridPoints[HD3, AAMP].CellValue = LocalizedStrings.SR.TransdPt_ActionAmpl;
         gridPoints[HD3, PHAS].CellValue = LocalizedStrings.SR.TransdPt_Angle;
         gridPoints[HD3, MINP].CellValue = LocalizedStrings.SR.TransdPt_ScaledOut;
         gridPoints[HD3, MOUT].CellValue = LocalizedStrings.SR.TransdPt_ActualOut;
         gridPoints[HD3, DUR].CellValue = LocalizedStrings.SR.TransdPt_DefOrCust;

         gridPoints[HD2, DIFF].CellValue = LocalizedStrings.SR.TransdPt_Rating;   
         gridPoints[HD3, DIFF].CellValue = LocalizedStrings.SR.TransdPt_Difference;   
         gridPoints[HD3, PF].CellValue = LocalizedStrings.SR.TransdPt_PassFail;

         gridPoints[gridPoints.RowCount, DUR].Text = LocalizedStrings.SR.TransdPt_Total;

         gridPoints.SetCellTipText(HD2, ROW, LocalizedStrings.SR.TransdPt_MultiAdd_TT);
         gridPoints.SetCellTipText(HD3, TINP, LocalizedStrings.SR.TransdPt_Sort_TT); 

         gridTolerance[1,1].CellValue = LocalizedStrings.SR.TransdPt_ToleranceType;
         }

      /// <summary>
      /// Manual-entry tests hide the output, duration, override and scaled-output columns and
      /// collapse both footer rows to height 0, which also hides the total test time. Other tests
      /// restore the default row height.
      /// </summary>
      private void InitializeGridOnTransducerOutputRange(bool bManualEntry)
         {
         gridPoints.HideCols[TOUT] = bManualEntry;
         gridPoints.HideCols[DUR] = bManualEntry;
         gridPoints.HideCols[OVR] = bManualEntry;
         gridPoints.HideCols[MINP] = bManualEntry;
         gridPoints.RowHeights[gridPoints.RowCount - 1] = 
            gridPoints.RowHeights[gridPoints.RowCount] = bManualEntry ? 0 : gridPoints.DefaultRowHeight;
         TweakMeasurementColumns(bManualEntry, gridPoints, MINP);
         }
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
         {
         // components is disposed only when it exists; the two grids sit in Controls, and
         // base.Dispose disposes them as child controls.
         if(disposing && (components != null))
            {
            components.Dispose();
            }
         base.Dispose(disposing);
         }
      #endregion Private Methods
      #region Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.gridPoints = new Obsaro.UI.Grid.BoundGrid();
            this.gridTolerance = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTolerance)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPoints
            // 
            this.gridPoints.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SingleClickOnCheckBoxOnly)));
            this.gridPoints.BanneredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 3, 9)});
            this.gridPoints.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ShowTextControl;
            this.gridPoints.ColCount = 16;
            this.gridPoints.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 28),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 92),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 21)});
            this.gridPoints.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 14, 2, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 12, 2, 13),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 8, 7, 13),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 3, 7, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 3, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 3, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 3, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3)});
            this.gridPoints.DefaultColWidth = 100;
            this.gridPoints.DefaultRowHeight = 23;
            this.gridPoints.ForceGridToExactSize = false;
            this.gridPoints.ForceVerticalFitToParent = false;
            this.gridPoints.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridPoints.HighlightFrozenLine = false;
            this.gridPoints.HMargin = 10;
            this.gridPoints.HorizontalThumbTrack = true;
            this.gridPoints.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridPoints.HScrollPixel = true;
            this.gridPoints.Location = new System.Drawing.Point(3, 58);
            this.gridPoints.MaxRows = -1;
            this.gridPoints.Name = "gridPoints";
            this.gridPoints.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(1, 2);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(15, 16);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$Results";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle4.StyleInfo.CellType = "TextBox";
            gridRangeStyle4.StyleInfo.Text = "#";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Target Value";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "";
            gridRangeStyle6.StyleInfo.Text = "";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Test Values";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Duration";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 3, 10);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Tolerance";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 3, 11);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Severity";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Measured Values";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Rating";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle14.StyleInfo.BaseStyle = "";
            gridRangeStyle14.StyleInfo.Font.Bold = true;
            gridRangeStyle14.StyleInfo.Font.Size = 10F;
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "#";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle16.StyleInfo.Text = "$Actual Input";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle17.StyleInfo.Text = "$Output";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle18.StyleInfo.Text = "$Action Amplitude";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle19.StyleInfo.Text = "Phase Angle";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle20.StyleInfo.Text = "($Default or Custom)";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle22.StyleInfo.Text = "$Scaled Output";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 13);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle23.StyleInfo.Text = "$Actual Output";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle24.StyleInfo.Text = "$Diff";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 15);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle25.StyleInfo.Text = "P/F";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(6);
            gridRangeStyle26.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 3);
            gridRangeStyle27.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 8);
            gridRangeStyle28.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle28.StyleInfo.Text = "$Total Test Time";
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
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28});
            this.gridPoints.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Both;
            this.gridPoints.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridPoints.RowCount = 7;
            this.gridPoints.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 32),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 5)});
            this.gridPoints.Size = new System.Drawing.Size(927, 224);
            this.gridPoints.SizingParent = this;
            this.gridPoints.SmartSizeBox = false;
            this.gridPoints.TabIndex = 1;
            this.gridPoints.ThemesEnabled = true;
            this.gridPoints.UseNewLayoutApproach = false;
            this.gridPoints.UseRightToLeftCompatibleTextBox = true;
            this.gridPoints.VerticalThumbTrack = true;
            this.gridPoints.VMargin = 10;
            this.gridPoints.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridPoints.VScrollPixel = true;
            this.gridPoints.WatermarkString = null;
            this.gridPoints.WrapByColumns = false;
            // 
            // gridTolerance
            // 
            this.gridTolerance.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SingleClickOnCheckBoxOnly)));
            this.gridTolerance.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ShowTextControl;
            this.gridTolerance.ColCount = 2;
            this.gridTolerance.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 124),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 238)});
            this.gridTolerance.DefaultColWidth = 100;
            this.gridTolerance.DefaultRowHeight = 23;
            this.gridTolerance.ForceGridToExactSize = false;
            this.gridTolerance.ForceVerticalFitToParent = false;
            this.gridTolerance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTolerance.HighlightFrozenLine = false;
            this.gridTolerance.HMargin = 10;
            this.gridTolerance.HorizontalThumbTrack = true;
            this.gridTolerance.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTolerance.HScrollPixel = true;
            this.gridTolerance.Location = new System.Drawing.Point(53, 5);
            this.gridTolerance.MaxRows = -1;
            this.gridTolerance.Name = "gridTolerance";
            this.gridTolerance.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle29.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle29.StyleInfo.Text = "$Tolerance Type";
            this.gridTolerance.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle29});
            this.gridTolerance.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Both;
            this.gridTolerance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTolerance.RowCount = 1;
            this.gridTolerance.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridTolerance.Size = new System.Drawing.Size(593, 62);
            this.gridTolerance.SizingParent = this;
            this.gridTolerance.SmartSizeBox = false;
            this.gridTolerance.TabIndex = 2;
            this.gridTolerance.ThemesEnabled = true;
            this.gridTolerance.UseNewLayoutApproach = false;
            this.gridTolerance.UseRightToLeftCompatibleTextBox = true;
            this.gridTolerance.VerticalThumbTrack = true;
            this.gridTolerance.VMargin = 10;
            this.gridTolerance.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTolerance.VScrollPixel = true;
            this.gridTolerance.WatermarkString = null;
            this.gridTolerance.WrapByColumns = false;
            // 
            // TransducerPointsGrid
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.gridTolerance);
            this.Controls.Add(this.gridPoints);
            this.Name = "TransducerPointsGrid";
            this.Size = new System.Drawing.Size(984, 405);
            ((System.ComponentModel.ISupportInitialize)(this.gridPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTolerance)).EndInit();
            this.ResumeLayout(false);

         }
      #endregion Designer generated code
      }
   }
