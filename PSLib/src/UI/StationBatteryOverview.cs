/*
 * Shows a station battery's readings for the current test run in four bound grids: a nameplate
 * strip, the measurement grid, an electrolyte temperature cell and an extras strip. ResyncToModel
 * takes the test and relay from the dispatcher, refreshes the derived values, then rebuilds each
 * grid and lays them out. Edits come back through CellChanged, which reports to
 * NotifyModelChanged. The shared m_bShowLiveData flag decides whether measurement rows are built
 * and whether the strips are editable. A data entry popup fills in values from a dialog or from
 * two spreadsheet imports, and the report methods render a test details report either here or in a
 * separate process.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services;
using Obsaro.F6.Reporting.Services.ReportTypes;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Reporting.Services;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using CysaRo;
using Obsaro.Units;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.XlsIO;
#endregion

namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// The grid bindings pass this panel as their listener, so every edit in any of the four grids
  /// arrives in CellChanged.
  /// </summary>
  public class StationBatteryOverview : PSLeafPanelBase, ICellChangeListener
  {
    #region Constructors

    /// <summary>
    /// Construction order matters. The temperature unit is set before InitializeComponent and
    /// InitializeGrids, so it is already in place when the dropdown is bound to it. The designer
    /// grids must exist before InitializeGrids configures them.
    /// </summary>
    public StationBatteryOverview()
    {
      //no matter what the SessionF6Preferences say about temperature, we force it to be Fahrenheit
      if (ProtSuite.IsBELRAVELProduct)
      {
        ProtSuite.SessionF6Preferences.UnitsTemperature = EDisplayUnitsTemperature.Fahrenheit;
      }

      InitializeComponent();

      InitializeGrids();
      Dock = DockStyle.Fill;
      // Both stay read-only until ResyncToModel decides whether live data is shown.
      gridX.ReadOnly = gridHdr.ReadOnly = true;
      // The handler recolours a measurement row each time the user leaves one of its cells, so the
      // row's colouring tracks the value just typed.
      grid1.CurrentCellDeactivated += Grid1OnCurrentCellDeactivated;
    }

    #endregion    

    #region Properties

    private StationBatteryInfo SBInfo
    {
      // This is read through m_oRelay on every access, so it follows whichever relay the latest
      // ResyncToModel stored.
      get { return m_oRelay.StationBattery; }
    }
    private StationBatteryTest SBTest
    {
      // The direct cast passes a null test through as null, but any other test type throws an
      // invalid cast exception.
      get { return (StationBatteryTest)m_oTest; }
    }

    /// <summary>
    /// This is the primary result of the first test point of the current run, or null when there is
    /// no run.
    /// </summary>
    private ResultInfoStationBattery SBResult
    {
      get
      {
        // Both the test and its current run are checked, so callers can treat a null result as
        // meaning there is no run.
        if (SBTest != null && SBTest.CurrentTestRun != null)
          return (ResultInfoStationBattery)SBTest.CurrentTestRun.TestPointResults[0].PrimaryResult;
        return null;
      }
    }

    #endregion

    #region Methods - Public

    public void SetTestRunning(bool bIsRunning)
    {
      // Outside the Electrician product, only a switch to running is applied. Stopping a run
      // leaves live data showing until the next ResyncToModel clears it.
      bool bChanged = ProtSuite.IsElectricianProduct || bIsRunning;

      if (!bChanged)
        return;

      // ResyncToModel can still override this value, so passing true does not guarantee that the
      // panel ends up showing live data.
      m_bShowLiveData = bIsRunning;
      // When the panel is hidden, the resync is deferred through NeedsResync instead of rebuilding
      // the grids now.
      if(IsShowing)
        ResyncToModel();
      else
        NeedsResync = true;
            
    }

    #endregion

    #region Methods - Private
    #region Methods - Event handlers

    /// <summary>
    /// Vertical placement happens once, at load. The header strip sits 5 pixels from the top and
    /// grid1 sits 5 pixels below it. Horizontal placement is left to LayoutThisPanel.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      StyledGrid.ExpandTableBanners(grid1);                        // resize the banners to sit on the border lines shared by the overlapping & abutting table banner ranges
      gridHdr.Top = 5;
      grid1.Top = gridHdr.Bottom + 5;
      gridT.BringToFront();
      // This centres gridT vertically on grid1's banner row, and gridT is brought to the front
      // because it overlaps grid1. For example, a 21-pixel row and a 49-pixel gridT put gridT's
      // top 14 pixels above grid1's top.
      gridT.Top = grid1.Top + (grid1.RowHeights.GetTotal(1, 1) - gridT.Height) / 2;

      // grid1's empty area takes the panel's own background instead of the designer colour, so the
      // space below the last row blends in.
      grid1.Properties.BackgroundColor = BackColor;
      // The button is created before the menu. Both must exist before ResyncToModel runs, because
      // it enables the button and the menu's first item directly.
      InitializeDataEntryHintButton();
      BuildDataEntryMenu();
    }

    //Set the location of the grid each time the panel is layed out
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      LayoutThisPanel();
    }

    private void grid_SizeChanged(object sender, EventArgs e)
    {
      LayoutThisPanel();
    }

    private void miMidtronics_Click(object sender, EventArgs e)
    {
      PerformMidtronicsImport();
    }

    private void miMegger_Click(object sender, EventArgs e)
    {
      PerformMeggerImport();
    }

    /// <summary>
    /// The dialog edits the current test in place. The panel signals a model change only when the
    /// dialog reports one, so a dialog closed without changes triggers no notification.
    /// </summary>
    private void miSpGravity_Click(Object sender, EventArgs e)
    {
      using (SpecificGravityOverlayDialog oDlg = new SpecificGravityOverlayDialog((PSDispatcher)Dispatcher, (StationBatteryTest)m_oTest))
      {
        oDlg.ShowDialog((IWin32Window)Dispatcher.MainForm);
        if (oDlg.IsModelChanged)
          NotifyModelChanged(true);
      }
    }

    private void btnDataEntry_click(object oSender, EventArgs a)
    {
      // The popup opens at the button's right edge, level with its top, because the point is given
      // in the button's own coordinates.
      m_oAddDataMenu.Show(m_oAddDataButton, new System.Drawing.Point(m_oAddDataButton.Width, 0));
    }

    private void Grid1OnCurrentCellDeactivated(object sender, GridCurrentCellDeactivatedEventArgs e)
    {
      //only after the Header row
      if (e.RowIndex < s_ixRow1stItem)
        return;

      var nCount = SBInfo.CountMeasurements;
      // Past 20 measurements the grid shows two halves side by side, each holding half the cells
      // rounded up. For example, 25 measurements give 13 rows per half.
      var nRows = nCount > 20 ? (nCount + 1) / 2 : nCount;

      //second column?
      var iCub = e.ColIndex >= GUT
                   ? GUT
                   : 0;
      // This maps the grid cell back to a result index. A left-half row gives row minus 4. A
      // right-half row adds nRows: with 25 measurements, row 4 on the right is index 13.
      int ixBatteryResult = e.RowIndex - s_ixRow1stItem + ((iCub > 0) ? nRows : 0);

      // A jar's last measurement is always treated as able to take volts and straps. The other
      // measurements in that jar are treated that way only when the jar settings allow it.
      var bIsLastMeasurementInJar = SBInfo.IsLastMeasurementInJar(ixBatteryResult);
      var bCannotMeasureCellVolts = !bIsLastMeasurementInJar && !SBInfo.CanMeasureCellVoltagesInJar;
      var bCannotMeasureStraps = !bIsLastMeasurementInJar && !SBInfo.CanMeasureStrapsInJar;
      // This index relies on ResyncMeasGrid having sized the result list to CountMeasurements,
      // which keeps it in range for every data row.
      var oBatteryResult = SBResult.Results[ixBatteryResult];

      // The left-half and right-half cells share one colouring routine, and only the column
      // arguments move by iCub.
      BatteryColorizeRow(grid1, e.RowIndex, VLT + iCub, TCM + iCub, TCC + iCub, S1A + iCub, oBatteryResult, SBResult, SBInfo, SBTest, bCannotMeasureCellVolts, bCannotMeasureStraps);
    }

    /// <summary>
    /// Every full refresh goes through here in a fixed order: pick up the test and relay, settle
    /// the live-data flag, recompute derived values, rebuild the four grids, lay them out, then set
    /// the enabled state of the data entry controls.
    /// </summary>
    protected override void ResyncToModel()
    {
      // The previous test is kept only to detect a switch to a different test object.
      var oOldTest = m_oTest;
      m_oTest = PSDispatcher.Test;
      m_oRelay = PSDispatcher.Relay;

      // Live data never carries over to a different test. It also stays off with no station
      // battery, no test or no current run.
      if (!ReferenceEquals(oOldTest, m_oTest))
        m_bShowLiveData = false;
      if (!m_oRelay.IsStationBattery || m_oTest == null || SBResult == null)
        m_bShowLiveData = false;
      // The header and extras strips follow the live-data flag here. The temperature cell and the
      // measurement grid apply it themselves during their own resync.
      gridX.ReadOnly = gridHdr.ReadOnly = !m_bShowLiveData;

      // Temperature corrections and ratings are refreshed before baselines and float voltage are
      // recalculated. The grids below then display these updated derived values.
      if (m_oTest != null && SBTest.CurrentTestRun != null)
      {
        foreach (var battery in SBResult.Results)
        {
          battery.TemperatureCorrectSpecificGravity(SBResult);
          battery.TemperatureCorrectConductance(SBResult);
          battery.UpdateRating(SBTest, SBResult);
        }

        SBTest.RecalcBaselines(SBInfo, SBTest.CurrentTestRun, null);
        SBResult.RecalcFloatVoltage();
      }

      ResyncSingleGridToModel(gridHdr, true);
      ResyncSingleGridToModel(grid1, true);
      ResyncSingleGridToModel(gridT, true);
      ResyncSingleGridToModel(gridX, true);

      // Layout comes after the rebuild because grid1's fitted size depends on the rows and columns
      // that were just shown or hidden.
      LayoutThisPanel();

      // Items[0] is the specific gravity entry because BuildDataEntryMenu adds it first.
      m_oAddDataMenu.ParentBarItem.Items[0].Enabled = m_bShowLiveData && SBInfo.CanMeasureSpecificGravity;
      // Outside live data the whole data entry button is disabled, whatever state the individual
      // menu items are in.
      m_oAddDataButton.Enabled = m_bShowLiveData;

      // The resume button's state comes from a shared check that receives the test and the inverse
      // of the live-data flag.
      var oOuterTab = Dispatcher.MainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details);
      var ctlHintRegion = ((TabPanelBase)oOuterTab).HintControls;
      // The last hint control on the Details tab is taken to be the resume-data-entry button.
      ctlHintRegion[ctlHintRegion.Length - 1].Enabled = CanEnableResumePreviousDataEntryButton((HistorizedTestBase)m_oTest, !m_bShowLiveData);
    }

    /// <summary>
    /// This dispatches on grid identity. Any grid other than grid1, gridHdr or gridT falls into the
    /// extras branch, which is how gridX is served.
    /// </summary>
    protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
    {
      if (ReferenceEquals(oGrid, grid1))
        ResyncMeasGrid();
      else if (ReferenceEquals(oGrid, gridHdr))
        ResyncHeaderGrid();
      else if (ReferenceEquals(oGrid, gridT))
        ResyncTemperatureGrid();
      else
        ResyncExtrasGrid();
    }

    /// <summary>
    /// The measurement grid is rebuilt from scratch on each call. Rows are cut back to the headers,
    /// columns are shown or hidden to match the battery's capabilities, one row is bound per
    /// measurement, and the non-editable columns are shaded.
    /// </summary>
    private void ResyncMeasGrid()
    {
      grid1.RowCount = s_ixRow1stItem - 1;  // maintain two cols' header rows (always)

      // In display-only mode no data rows are built and the whole right half, from the gutter
      // onwards, is hidden. The strap headers are still updated.
      if (!m_bShowLiveData)
      {
        AdjustForDualStraps();
        // hide a bunch of stuff for display-only mode
        for (int ix = GUT; ix <= grid1.ColCount; ++ix)
        {
          grid1.HideCols[ix] = true;
        }
        LayoutThisPanel();
        return;
      }

      if (m_oTest == null)
      {
        return;
      }

      // Up to 20 measurements fit in one half. For example, 20 stays as 20 rows on the left, while
      // 21 gives two halves of 11 rows.
      var nCount = SBInfo.CountMeasurements;
      bool bSplitInTwo = nCount > 20;
      var nRows = bSplitInTwo ? (nCount + 1) / 2 : nCount;

      // make certain stuff always visible
      for (int ix = 1; ix < GUT; ++ix)
      {
        grid1.HideCols[ix] = false;
      }

      // show the right hand header & 2nd col of stuff only when needed
      for (int ix = GUT; ix <= grid1.ColCount; ++ix)
      {
        grid1.HideCols[ix] = !bSplitInTwo;
      }

      // The specific gravity reading, its corrected value and the water checkbox (columns 2 to 4)
      // are shown or hidden together.
      if (!SBInfo.CanMeasureSpecificGravity)
      {
        for (int ix = SPG; ix <= LOW; ++ix)
        {
          // Every column hidden on the left is also hidden at the same offset on the right, so the
          // two halves keep identical layouts.
          grid1.HideCols[ix] = grid1.HideCols[ix + GUT] = true;
        }
      }

      // The conductance base, actual and corrected columns (7 to 9) are shown or hidden together.
      if (!SBInfo.CanMeasureCellConductance)
      {
        for (int ix = CLB; ix <= TCC; ++ix)
        {
          grid1.HideCols[ix] = grid1.HideCols[ix + GUT] = true;
        }
      }

      // The strap baseline and first strap (columns 10 and 11) are hidden for this battery type.
      // The second strap column is decided by AdjustForDualStraps, which runs next.
      if (SBInfo.IsNiCd)
      {
        for (int ix = STB; ix <= S1A; ++ix)
        {
          grid1.HideCols[ix] = grid1.HideCols[ix + GUT] = true;
        }
      }

      // This runs after the capability hides so that its header texts match the current dual-strap
      // setting.
      AdjustForDualStraps();

      // load the data
      var oResults = SBResult.Results;
      // Data rows are appended after the three header rows. With 25 measurements, RowCount goes
      // from 3 to 16.
      grid1.RowCount += nRows;

      #region data loading
      // The result list is forced to exactly CountMeasurements entries. Extra results are dropped
      // from the end, and missing ones are appended as blank BatteryResult objects while the rows
      // are built.
      int iCub = 0, row = s_ixRow1stItem;
      while (oResults.Count > nCount) oResults.RemoveAt(oResults.Count - 1);
      for (int ix = 0; ix < nCount; ++ix)
      {
        if (ix == oResults.Count) oResults.Add(new BatteryResult());
        var oResult = oResults[ix];

        // Battery numbers are 1-based. Left-half numbers go in column NUM and right-half numbers
        // go in NUM plus GUT.
        grid1.SetCellValue(row, 1 + iCub, ix + 1);   // battery numbers

        if (SBInfo.CanMeasureSpecificGravity)
        {
          grid1.SetDecimalBinding(row, SPG + iCub, this, ix, oResult, "SpecificGravity_x1000", "0000");
          // The corrected value is written as plain text rather than bound, so it refreshes only
          // on the next rebuild.
          SetCellTemperatureCorrectedSpecificGravity(row, TCM + iCub, oResult);
          grid1.SetCheckBoxBinding(row, LOW + iCub, this, null, oResult, "IsLowWater");
        }

        bool bLast = SBInfo.IsLastMeasurementInJar(ix);
        var bCannotMeasureCellVolts = !bLast && !SBInfo.CanMeasureCellVoltagesInJar;
        var bCannotMeasureStraps = !bLast && !SBInfo.CanMeasureStrapsInJar;

        // When volts cannot be taken, the volts and jumper cells (columns 5 and 6) are shaded as
        // not applicable instead of being bound.
        if (!bCannotMeasureCellVolts)
        {
          grid1.SetDecimalBinding(row, VLT + iCub, this, null, oResult, "Voltage", "0.00");
          grid1.SetCheckBoxBinding(row, JMP + iCub, this, null, oResult, "IsJumperedOut");
        }
        else
        {
          grid1.SetBaseStyle(EGridBaseStyle.NotApplicableNumeric, GridRangeInfo.Cells(row, VLT + iCub, row, JMP + iCub));
        }

        // Conductance cells exist only when the battery measures conductance. The same volts rule
        // then decides whether they are bound or shaded.
        if (SBInfo.CanMeasureCellConductance)
        {
          if (!bCannotMeasureCellVolts)
          {
            grid1.SetDecimalBinding(row, CLB + iCub, this, null, oResult, "BaselineInternalConductance_Mhos", "0000");
            grid1.SetDecimalBinding(row, CLA + iCub, this, null, oResult, "InternalConductance_Mhos", "#0");
            SetCellTemperatureCorrectedConductivity(row, TCC + iCub, oResult);
          }
          else
          {
            grid1.SetBaseStyle(EGridBaseStyle.NotApplicableNumeric, GridRangeInfo.Cells(row, CLB + iCub, row, TCC + iCub));
          }
        }

        if (!bCannotMeasureStraps)
        {
          // The baseline column shows one battery-wide value on every row. It is a plain value,
          // not a binding, and is also marked non-editable further down.
          grid1.SetCellValue(row, STB + iCub, DoubleCellValue(SBResult.BaselineStrapRes_microOhms), "###.0");
          grid1.SetDecimalBinding(row, S1A + iCub, this, null, oResult, "StrapResistance1_microOhms", "###.0");
          // The second strap cell is bound only with double straps. Otherwise its column is hidden
          // by AdjustForDualStraps.
          if (SBInfo.HasDoubleStraps)
            grid1.SetDecimalBinding(row, S2A + iCub, this, null, oResult, "StrapResistance2_microOhms", "###.0");
        }
        else
        {
          grid1.SetBaseStyle(EGridBaseStyle.NotApplicableNumeric, GridRangeInfo.Cells(row, STB + iCub, row, S1A + iCub));
        }

        // The corrosion and special-strap checkboxes are bound on every row, whatever the row's
        // position in its jar.
        grid1.SetCheckBoxBinding(row, COR + iCub, this, null, oResult, "IsCorroded");
        grid1.SetCheckBoxBinding(row, LST + iCub, this, null, oResult, "IsSpecialStrap");

        BatteryColorizeRow(grid1, row, VLT + iCub, TCM + iCub, TCC + iCub, S1A + iCub, oResult, SBResult, SBInfo, SBTest, bCannotMeasureCellVolts, bCannotMeasureStraps);

        // The rating is recomputed for every row on each rebuild, after that row has been
        // coloured.
        oResult.UpdateRating(SBTest, SBResult);

        if (bLast)
        {
          // The jar number comes from SBInfo and is zero-based, which is why the prompt in
          // CellChanged adds one to it.
          int iJar = SBInfo.JarNumber(ix);

          // Only the last measurement of a jar carries the swap-jar controls. The checkbox is
          // read-only and only reports whether a replacement exists since the in-service date. The
          // button passes the jar number as its tag, and CellChanged reads that tag back as an
          // int.
          grid1.SetBaseStyle(row, SWJ + iCub, EGridBaseStyle.KeepForReadOnly);
          grid1.SetCellReadOnly(row, SWJ + iCub, true);
          // Any replacement dated from the in-service date onwards ticks the checkbox. The tooltip
          // uses the same date window.
          JarReplacement oJar = SBInfo.LastJarReplacement(iJar, SBResult.InServiceDate, DateTime.MaxValue);
          grid1.SetCellValue(row, SWJ + iCub, (oJar != null));
          SetJarReplacementToolTip(grid1, row, SWJ + iCub, SBInfo, iJar, SBResult.InServiceDate, DateTime.MaxValue);
          // Using SWAP_JAR as the data member routes button presses into that case of CellChanged.
          grid1.SetButtonBinding(row, SWB + iCub, this, iJar, ECustomCellModel.PushButton, SWAP_JAR);
          // The bottom border under each jar's last row groups that jar's measurements visually
          // across its half.
          grid1.SetBorders(GridRangeInfo.Cells(row, 1 + iCub, row, SWB + iCub), EBorderPosition.BottomOnly, StyledGrid.s_oSubsection);
        }
        else
        {
          // Rows that are not a jar's last measurement have both swap columns shaded as not
          // applicable.
          grid1.SetBaseStyle(EGridBaseStyle.NotApplicableNumeric, GridRangeInfo.Cells(row, SWJ + iCub, row, SWB + iCub));
        }

        // Fills the left half top to bottom, then wraps to the first data row of the right half.
        // With 25 measurements, indexes 0..12 land on rows 4..16 and index 13 lands on row 4 at
        // columns shifted by GUT. When there is no split, the wrap happens only after the last
        // item, so it never takes effect.
        if (row < nRows + s_ixRow1stItem - 1)
          row++;
        else
        {
          // The literal 4 must stay equal to s_ixRow1stItem.
          row = 4;
          iCub = GUT;
        }
      }
      #endregion

      #region demarcating the dark gray (not editable) areas
      // The literal columns mirror the constants: 1 is NUM, 3 is TCM, 7 is CLB and 9 is TCC. The
      // right-half block uses 18, 20, 24, 26 and 27, which are those plus GUT, along with STB +
      // GUT. Keep them in step if the constants move.
      grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 1, grid1.RowCount, 1));
      grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 3, grid1.RowCount, 3));
      grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 7, grid1.RowCount, 7));
      grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 9, grid1.RowCount, 9));
      grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, STB, grid1.RowCount, STB));
      if (bSplitInTwo)
      {
        grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 18, grid1.RowCount, 18));
        grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 20, grid1.RowCount, 20));
        grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 24, grid1.RowCount, 24));
        grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 26, grid1.RowCount, 26));
        grid1.SetBaseStyle(EGridBaseStyle.NonEditable, GridRangeInfo.Cells(4, 27, grid1.RowCount, 27));
      }
      #endregion
      // This adds one filler row below the data, styled as not-applicable, so the grid does not
      // end right on the last data row.
      grid1.RowCount++;
      // this isn't really a "row" per se; it's some vertical real estate below the real rows
      grid1.SetBaseStyle(EGridBaseStyle.NotApplicableNumeric, GridRangeInfo.Row(grid1.RowCount));
    }

    /// <summary>
    /// This fills the value cells of the nameplate strip. The labels sit in the odd columns, set by
    /// the designer, and the values sit in the even columns.
    /// </summary>
    private void ResyncHeaderGrid()
    {
      Obsaro.F6.Model.RelayNameplateAdapter adapter;
      string strChargerModel;

      if (m_oTest == null)
      {
        // With no test, the text values and the strap requirement cell are blanked. The dual-strap
        // cell in column 12 is left as it was.
        foreach (int col in new int[] { 2, 4, 6, 8, 10 })
        {
          gridHdr.SetCellValue(1, col, string.Empty);
        }
        return;
      }

      // Location, install date and battery model come from the relay nameplate adapter. The
      // charger model is looked up by key on the battery nameplate.
      adapter = m_oRelay.OldNameplates.Relay;
      gridHdr.SetCellValue(1, 2, adapter.Location);
      gridHdr.SetCellTimestamp(1, 4, adapter.InServiceDate_utc);
      gridHdr.SetCellValue(1, 6, adapter.ModelNumber);
      strChargerModel = m_oRelay.GetNameplate("Battery").GetValue("ChargerModel");
      gridHdr.SetCellValue(1, 8, strChargerModel);
      // This checkbox edits SBInfo directly. Its change reaches CellChanged as MustMeasureStraps,
      // which notifies a model change.
      gridHdr.SetCheckBoxBinding(1, 10, this, null, SBInfo, "MustMeasureStraps");
      // Strap requirement and dual straps are edited here. Turning on dual straps changes the
      // headers and columns shown by AdjustForDualStraps.
      gridHdr.SetCellReadOnly(1, 10, ProtSuite.IsElectricianProduct);     // in Electrician UI, this MUST NOT be editable as it has nowhere to show up... code that affects it in Electrician code would be found elsewhere
      gridHdr.SetCheckBoxBinding(1, 12, this, null, SBInfo, "HasDoubleStraps");
      gridHdr.SetCellReadOnly(1, 12, ProtSuite.IsElectricianProduct);     // in Electrician UI, this MUST NOT be editable as it has nowhere to show up... code that affects it in Electrician code would be found elsewhere
    }

    /// <summary>
    /// The temperature is bound to the result, not to the session preference, so switching the unit
    /// dropdown changes only how the value is displayed.
    /// </summary>
    private void ResyncTemperatureGrid()
    {
      if (SBResult == null)
      {
        gridT.SetCellValue(1, 2, string.Empty);
      }
      else
      {
        // The value is stored in Celsius and shown in the session unit, which is Fahrenheit in the
        // BELRAVEL product.
        gridT.SetTemperatureBinding(1, 2, this, null, SBResult, "Temperature_celsius", EDisplayUnitsTemperature.Celsius, ProtSuite.SessionF6Preferences.UnitsTemperature, "0.0");
      }

      // Read-only is applied after either branch, so the blank cell is locked as well whenever
      // live data is off.
      gridT.SetCellReadOnly(1, 2, !m_bShowLiveData);
    }

    /// <summary>
    /// All six value cells are blanked when there is no result. Otherwise they are filled from the
    /// result.
    /// </summary>
    private void ResyncExtrasGrid()
    {
      if (SBResult == null)
      {
        gridX.SetCellValue(1, 2, string.Empty);
        gridX.SetCellValue(1, 4, string.Empty);
        gridX.SetCellValue(1, 6, string.Empty);
        gridX.SetCellValue(1, 8, string.Empty);
        gridX.SetCellValue(1, 10, string.Empty);
        gridX.SetCellValue(1, 12, string.Empty);
      }
      else
      {
        // The cell-data serial number is a plain value in a non-editable column, so it changes
        // only through the cell-data import.
        gridX.SetCellValue(1, 2, SBResult.ConductivityInstrumentSerialNumber);
        gridX.SetTextBinding(1, 4, this, null, SBResult, "StrapInstrumentSerialNumber");
        // The float voltage cell is bound, but its column carries the non-editable style set in
        // InitializeGrids.
        gridX.SetDecimalBinding(1, 6, this, null, SBResult, "DCFloat_volts", "0.00#");
        // The average is a plain value, so it refreshes only when the extras grid is resynced.
        gridX.SetCellValue(1, 8, SBResult.GetAvgTCompConductance_Mhos(), "0000");
        // External resistances are stored in micro-ohms. The strap import writes them after
        // scaling from ohms.
        gridX.SetDecimalBinding(1, 10, this, null, SBResult, "ExternResistance1_microOhms", "#.0#");
        gridX.SetDecimalBinding(1, 12, this, null, SBResult, "ExternResistance2_microOhms", "#.0#");
      }
    }

    /// <summary>
    /// Every edit from the bound grids arrives here, keyed by data member name. The switch decides
    /// whether the edit changes the model, and the final call reports the outcome.
    /// </summary>
    public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
    {
      bool bNotify = false;

      switch (sDataMember)
      {
        case SWAP_JAR:
          {
            // The tag is the jar number that ResyncMeasGrid set through SetButtonBinding.
            var iJarNum = (int)oTag;
            // A second press on the same jar removes the replacement recorded since this run
            // started instead of adding another one. The jar number is zero-based, so the prompt
            // shows it plus one.
            var oJar = SBInfo.LastJarReplacement(iJarNum, SBTest.CurrentTestRun.TimeStamp_utc, DateTime.MaxValue);
            var strConfirm = oJar == null ? SR.SBOverv_Confirm(1 + iJarNum) : SR.SBOverv_ConfirmRemove(1 + iJarNum);
            // Any answer other than Yes returns before anything is changed or notified.
            if (DialogResult.Yes != MessageBox.Show(TopLevelControl, strConfirm, CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
              return;
            if (oJar == null)
              SBInfo.AddJarReplacement(iJarNum, DateTime.UtcNow);
            else
              SBInfo.JarReplacements.Remove(oJar);
            bNotify = true;
          }
          break;

        // A unit change only redraws the temperature cell. The stored value stays in Celsius, so
        // the model is not touched and NotifyModelChanged is skipped.
        case "UnitsTemperature":
          ResyncSingleGridToModel(gridT, false);
          return;

        case "Temperature_celsius":
        case "SpecificGravity_x1000":
        case "InternalConductance_Mhos":
        case "StrapResistance_microOhms":
        case "IsSpecialStrap":
        case "IsJumperedOut":
        case "Voltage":
        case "MustMeasureStraps":
          bNotify = true;
          break;
      }

      // This is reached for every other member too, with false when the member is not listed
      // above.
      NotifyModelChanged(bNotify);
    }

    /// <summary>
    /// The stored corrected specific gravity is shown with three decimals, for example 1.215.
    /// </summary>
    private void SetCellTemperatureCorrectedSpecificGravity(int ixRow, int ixCol, BatteryResult oBatteryResult)
    {
      grid1.SetCellValue(ixRow, ixCol, DoubleCellValue(oBatteryResult.CorrectedSpecificGravity), "#.000");
    }

    /// <summary>
    /// The corrected internal resistance is converted from micro-ohms to mhos and shown with at
    /// least four digits, so a value of 850 appears as 0850.
    /// </summary>
    private void SetCellTemperatureCorrectedConductivity(int ixRow, int ixCol, BatteryResult oBatteryResult)
    {
      double dbCorrCond_Mhos = ResistanceUnitsConverter.MicroOhmsToMhos(oBatteryResult.CorrectedInternalResistance_microOhms);
      grid1.SetCellValue(ixRow, ixCol, DoubleCellValue(dbCorrCond_Mhos), "0000");
    }

    /// <summary>
    /// This runs once from the constructor, after the designer layout, to apply settings that
    /// depend on style preferences and on the session temperature unit binding.
    /// </summary>
    private void InitializeGrids()
    {
      #region Configure measurement grid
      grid1.BeginUpdate();
      grid1.UseNewLayoutApproach = true;
      // Row 0 and column 0 are hidden in each grid, so no grid shows its own header row or header
      // column.
      grid1.Cols.Hidden[0] = grid1.Rows.Hidden[0] = true;
      // The three frozen header rows must match s_ixRow1stItem, which is 4, the first data row.
      grid1.HeaderRowCount = grid1.Rows.FrozenCount = 3;
      grid1.DropDownRowCount = 20;     // whatever... just aim high
      // Rows are two pixels shorter than the preferred grid row height, for example 21 pixels when
      // the preference is 23.
      grid1.DefaultRowHeight = StylePreferences.GridDefaultRowHeight - 2;
      var iJar = SWJ;
      // Columns 15, 16, 32 and 33 are the swap-jar checkbox and button columns of both halves, and
      // they get the button width.
      grid1.ColWidths[iJar] = grid1.ColWidths[SWB] = grid1.ColWidths[32] = grid1.ColWidths[33] = StylePreferences.GridButtonCellWidth;
      grid1.EndUpdate();
      #endregion

      #region Configure Station info grid
      gridHdr.BeginUpdate();
      gridHdr.Cols.Hidden[0] = gridHdr.Rows.Hidden[0] = true;
      // The nameplate strip's text value cells are fixed as read-only. Columns 10 and 12 get their
      // editability on each resync.
      foreach (int ixCol in new int[] { 2, 4, 6, 8 })
      {
        gridHdr.SetCellReadOnly(1, ixCol, true);
      }
      gridHdr.ForceGridToExactSize = true;
      gridHdr.EndUpdate();
      #endregion

      #region Configure Temperature grid
      gridT.BeginUpdate();
      gridT.Cols.Hidden[0] = gridT.Rows.Hidden[0] = true;
      gridT.ForceGridToExactSize = true;
      gridT.SetBaseStyle(1, 3, EGridBaseStyle.DropdownEditor);
      // This dropdown edits the session temperature unit directly. Its changes reach CellChanged
      // as "UnitsTemperature".
      gridT.SetEnumBinding(1, 3, this, null, ProtSuite.SessionF6Preferences, "UnitsTemperature", (EnumLocalizer)CysaRo.CysaRo.Localizer, typeof(Obsaro.Infrastructure.EDisplayUnitsTemperature), "SYMB", Obsaro.Infrastructure.EDisplayUnitsTemperature.auto);
      // The temperature value starts read-only. ResyncTemperatureGrid unlocks it only in live data
      // mode.
      gridT.SetCellReadOnly(1, 2, true);
      gridT.EndUpdate();
      #endregion

      #region Configure Extras grid
      gridX.BeginUpdate();
      gridX.Cols.Hidden[0] = gridX.Rows.Hidden[0] = true;
      gridX.ForceGridToExactSize = true;
      // Column 2 shows the cell-data serial number and column 6 shows the float voltage, and both
      // are display only.
      gridX.SetBaseStyle(1, 2, EGridBaseStyle.NonEditable);
      gridX.SetBaseStyle(1, 6, EGridBaseStyle.NonEditable);
      gridX.EndUpdate();
      #endregion
    }

    /// <summary>
    /// S1A and S2A are reused here as gridX columns 11 and 12. Those hold the Extern Res 2 label
    /// and value, so both appear only with double straps.
    /// </summary>
    private void AdjustForDualStraps()
    {
      // if user has hit the button to allow Double Straps, show them
      grid1.HideCols[S2A] = grid1.HideCols[S2A + GUT] = !(SBInfo != null && SBInfo.HasDoubleStraps);

      // ... and update the column headers
      gridX.HideCols[S1A] = gridX.HideCols[S2A] = !SBInfo.HasDoubleStraps;

      // The header is rebuilt on every call, so changing the dual-strap setting and then resyncing
      // relabels both halves.
      var sD = (SBInfo.HasDoubleStraps ? "Strap Resistance\n" : "Strap Res.\n") + "μΩ";
      // Row HD2 holds the strap group title, which the designer spans over columns 10 to 12 and 27
      // to 29.
      grid1.SetCellValue(HD2, STB, sD);
      grid1.SetCellValue(HD2, STB + GUT, sD);
      // Row HD3 holds the per-column labels: a plain "Actual" for one strap, and numbered Strap1
      // and Strap2 labels for two straps.
      grid1.SetCellValue(HD3, S1A, SBInfo.HasDoubleStraps ? "Strap1 Actual" : "Actual");
      grid1.SetCellValue(HD3, S2A, SBInfo.HasDoubleStraps ? "Strap2 Actual" : "Actual");
      grid1.SetCellValue(HD3, S1A + GUT, SBInfo.HasDoubleStraps ? "Strap1 Actual" : "Actual");
      grid1.SetCellValue(HD3, S2A + GUT, SBInfo.HasDoubleStraps ? "Strap2 Actual" : "Actual");
    }

    /// <summary>
    /// The button opens the data entry popup. It is created in code and added to the bottom options
    /// panel.
    /// </summary>
    private void InitializeDataEntryHintButton()
    {
      m_oAddDataButton = new HintPanelMultiButton("Data Entry...", btnDataEntry_click, null);
      m_oAddDataButton.AutofitToText();
      // For example, a 90-pixel main button becomes 135 pixels wide.
      m_oAddDataButton.MainButtonWidth = m_oAddDataButton.MainButtonWidth * 3 / 2;                // a little wide to accomodate 2 lines
      pnlBelravelOptions.Controls.Add(m_oAddDataButton);
      m_oAddDataButton.BringToFront();
    }

    /// <summary>
    /// The parent item serves only as a holder. Its three children make up the popup in the order
    /// ResyncToModel relies on.
    /// </summary>
    private void BuildDataEntryMenu()
    {
      var oParSpg = MenuHelper.CreateParentItem(string.Empty);
      MenuHelper.AddItem(oParSpg, "Fill in Specific Gravity data...", miSpGravity_Click, null);
      MenuHelper.AddItem(oParSpg, "Import cell data (Midtronics® file)...", miMidtronics_Click, null);
      MenuHelper.AddItem(oParSpg, "Import strap data (Megger® file)...", miMegger_Click, null);

      m_oAddDataMenu = new PopupMenu();
      m_oAddDataMenu.ParentBarItem = oParSpg;
    }

    /// <summary>
    /// Per-cell voltage and conductance are imported from a spreadsheet. The file is picked, its
    /// layout and cell count are checked, and the values are parsed into arrays. Only then are the
    /// results written and a model change reported.
    /// </summary>
    private void PerformMidtronicsImport()
    {
      String sFilePath = GetCsvFile("Midtronics® cell data files (*.csv)|*.csv|All files (*.*)|*.*");
      if (string.IsNullOrEmpty(sFilePath))
        return;

      var bExploded = false;
      // These local values shadow the class's header-row constants. Here HD2 is the first
      // spreadsheet data row, not a grid row.
      const int HD1 = 5;
      const int HD2 = 6;

      int ixFirstDataRow = HD2;
      int nCellCount = 0;
      String sSerNumber = null;

      double[] faCellVoltsRead = null;
      double[] faCellConductances = null;

      #region import
      using (var oXlsEngine = new ExcelEngine())
      {
        IWorkbook oWrkBk = null;
        try
        {
          // An IOException is shown to the user and ends the import before the model changes.
          oWrkBk = oXlsEngine.Excel.Workbooks.Open(sFilePath, ExcelOpenType.Automatic);
        }
        catch (IOException ex)
        {
          MessageBox.Show(ex.Message, @"Battery Configuration file reader", MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }

        // Only the first worksheet is read.
        IWorksheet oWrkSht = oWrkBk.Worksheets[0];

        string sSysType = oWrkSht.Range["A1"].Text;
        string strMake = oWrkSht.Range["E4"].Text;
        string strModel = oWrkSht.Range["F4"].Text;
        // G4 holds the instrument serial number that is later stored on the result.
        sSerNumber = oWrkSht.Range["G4"].Text;
        string sMeasTemp = oWrkSht.Range["L3"].Text;

        string sHeaderMarker = oWrkSht.Range["A7"].Text;
        // The marker in A7 selects the layout: "S1" means cell and strap rows alternate, and "J2"
        // means one row per cell. Any other marker stops the import before the model is touched.
        if (sHeaderMarker.Equals("S1"))
        {
          bExploded = true;
        }
        else if (!sHeaderMarker.Equals("J2"))
        {
          MessageBox.Show(@"Bad file format", @"SD file reader", MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }

        // LastRow is the 1-based index of the last used row.
        int ixLastRow = oWrkSht.UsedRange.LastRow;

        // Data starts on row 6, so for example a last used row of 30 gives 25 cells. In the
        // alternating layout, a last row of 55 gives 50 rows and so 25 cells.
        nCellCount = ixLastRow - HD1;
        if (bExploded) nCellCount /= 2;       // if split is CELL/STRAP, only get half as many CELL numbers

        // A count mismatch cancels the whole import, so the arrays below always match the
        // battery's measurement count.
        if (SBInfo.CountMeasurements != nCellCount)
        {
          // The user sees the message and the model is left unchanged.
          MessageBox.Show(TopLevelControl, "Number of cell measurements in the import does not match this battery configuration.\n\nImport is cancelled", CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        faCellVoltsRead = new double[nCellCount];
        faCellConductances = new double[nCellCount];

        double dbl = 0;
        if (bExploded)
        {
          // This reads only the cell rows 6, 8, 10 and so on. Column 2 is conductance and column 3
          // is volts. Text that fails to parse leaves 0.
          for (int i = 0, ix = ixFirstDataRow; ix < ixLastRow; ix += 2, ++i)
          {
            if (double.TryParse(oWrkSht.Range[ix, 2].Text, out dbl)) faCellConductances[i] = dbl;
            if (double.TryParse(oWrkSht.Range[ix, 3].Text, out dbl)) faCellVoltsRead[i] = dbl;
          }
        }
        else
        {
          // In the one-row layout, rows 6 through the last used row map to indexes 0 upwards. With
          // a last row of 30, row 30 becomes index 24.
          for (int ix = ixFirstDataRow; ix <= ixLastRow; ix++)
          {
            if (double.TryParse(oWrkSht.Range[ix, 2].Text, out dbl)) faCellConductances[ix - ixFirstDataRow] = dbl;
            if (double.TryParse(oWrkSht.Range[ix, 3].Text, out dbl)) faCellVoltsRead[ix - ixFirstDataRow] = dbl;
          }
        }
      }
      #endregion

      #region update the Model data
      // This is the same first test point result that SBResult returns.
      var oBattResults = ((ResultInfoStationBattery)SBTest.CurrentTestRun.TestPointResults[0].PrimaryResult);

      // Importing cell data clears the strap baseline. It also replaces the instrument serial
      // number with the one in G4.
      oBattResults.BaselineStrapRes_microOhms = 0D;

      oBattResults.ConductivityInstrumentSerialNumber = sSerNumber;

      var lstRes = oBattResults.Results;
      // Values are written by position, and unit numbers are reset to 1-based order. The earlier
      // count check makes nCellCount equal to CountMeasurements.
      for (int ix = 0; ix < nCellCount; ++ix)
      {
        var bNew = ix > lstRes.Count - 1;
        var oBR = bNew ? new BatteryResult() : lstRes[ix];
        oBR.UnitNumber = ix + 1;
        oBR.Voltage = faCellVoltsRead[ix];
        oBR.InternalConductance_Mhos = faCellConductances[ix];
        if (bNew) lstRes.Add(oBR);
      }

      // One notification covers the serial number, the cleared baseline and every imported cell.
      NotifyModelChanged(true);
      #endregion
    }

    /// <summary>
    /// Strap and external resistances are imported from a spreadsheet whose values are in ohms and
    /// converted to micro-ohms on the way into the result.
    /// </summary>
    private void PerformMeggerImport()
    {
      #region instrument input
      var oResult = ((ResultInfoStationBattery)SBTest.CurrentTestRun.TestPointResults[0].PrimaryResult);

      // The serial number is stored before a file is picked, so it is kept even when the file
      // dialog is cancelled.
      oResult.StrapInstrumentSerialNumber = Microsoft.VisualBasic.Interaction.InputBox("Enter the serial number of Meggar® instrument", "Serial Number", oResult.StrapInstrumentSerialNumber, 300, 250);
      #endregion

      #region import
      String strFilePath = GetCsvFile("Megger® strap files (*.csv)|*.csv|All files (*.*)|*.*");
      if (string.IsNullOrEmpty(strFilePath))
        return;

      int nCellCount = 0;
      int nStrapsCount = 0;
      double[] faStrapResistances_ohm = null;
      double[] faStrapResistances2_ohm = null;

      using (var oXlsEngine = new ExcelEngine())
      {
        IWorkbook oWrkBk = null;
        try
        {
          // An IOException is shown and ends the import, and the serial number entered earlier
          // stays on the result.
          oWrkBk = oXlsEngine.Excel.Workbooks.Open(strFilePath, ExcelOpenType.Automatic);
        }
        catch (IOException ex)
        {
          MessageBox.Show(ex.Message, @"Battery strap data importer", MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }

        var oWrkSht = oWrkBk.Worksheets[0];

        // The last used row is reduced by one because the export ends with an empty row.
        int ixLastRow = oWrkSht.UsedRange.LastRow - 1;              // there's an empty row at the end

        nCellCount = ixLastRow;
        // For 24 cells with double straps, nCellCount is 50, giving 50 / 2 - 1 = 24 straps. With
        // single straps it is 25 - 1 = 24.
        nStrapsCount = SBInfo.HasDoubleStraps ? nCellCount : nCellCount - 1;
        if (SBInfo.HasDoubleStraps)
        {
          // With double straps this works out to exactly CountCells, since nCellCount is 2 *
          // (CountCells + 1).
          nStrapsCount = nStrapsCount / 2 - 1;
        }

        // Accepted row counts are CountCells + 1, or twice that with double straps. For example,
        // 24 cells need 25 rows, or 50 rows with double straps.
        if ((SBInfo.HasDoubleStraps && nCellCount != 2 * (SBInfo.CountCells + 1))
        || (!SBInfo.HasDoubleStraps && nCellCount != (SBInfo.CountCells + 1)))
        {
          MessageBox.Show(TopLevelControl, "Number of cell measurements in the import does not match this battery configuration.\n\nImport is cancelled", CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Both arrays are sized for the strap count. The second array stays all zeros without
        // double straps.
        faStrapResistances_ohm = new double[nStrapsCount];
        faStrapResistances2_ohm = new double[nStrapsCount];

        double dbl = 0;
        for (int ix = 0; ix < SBInfo.CountCells; ix++)
        {
          // Straps start on row 2 in column 7. With double straps, strap 1 and strap 2 sit on
          // consecutive rows, so each cell uses two rows.
          int worksheetRow = 2 + ix * (SBInfo.HasDoubleStraps ? 2 : 1);
          // Column 7 holds the resistance. With 24 single-strap cells, the reads run from row 2 to
          // row 25.
          if (double.TryParse(oWrkSht.Range[worksheetRow, 7].Text, out dbl))
            faStrapResistances_ohm[ix] = dbl;
          if (SBInfo.HasDoubleStraps && double.TryParse(oWrkSht.Range[worksheetRow + 1, 7].Text, out dbl))
            faStrapResistances2_ohm[ix] = dbl;
        }

        // The external resistance rows follow the strap rows. That is row 26 for 24 single-strap
        // cells, or rows 50 and 51 with double straps.
        int ixExternRow = 2 + SBInfo.CountCells * (SBInfo.HasDoubleStraps ? 2 : 1);
        // The value is in ohms and is scaled by 1e6, so 0.0012 ohms is stored as 1200 micro-ohms.
        if (double.TryParse(oWrkSht.Range[ixExternRow, 7].Text, out dbl))
          SBResult.ExternResistance1_microOhms = 1e6 * dbl;

        if (SBInfo.HasDoubleStraps && double.TryParse(oWrkSht.Range[ixExternRow + 1, 7].Text, out dbl))
          SBResult.ExternResistance2_microOhms = 1e6 * dbl;
      }
      #endregion

      #region update the Model data
      var lstRes = oResult.Results;
      // Results are filled by position. Without double straps only the first strap is written, and
      // any second strap value already on the result is left as it was.
      for (int ix = 0; ix < nStrapsCount; ix++)
      {
        bool bNew = ix > lstRes.Count - 1;
        var oBR = bNew ? new BatteryResult() : lstRes[ix];
        if (SBInfo.HasDoubleStraps)
        {
          // Results missing from the list are appended, so an import into an empty run creates the
          // entries.
          oBR.StrapResistance1_microOhms = 1e6 * faStrapResistances_ohm[ix];
          oBR.StrapResistance2_microOhms = 1e6 * faStrapResistances2_ohm[ix];
        }
        else
        {
          oBR.StrapResistance1_microOhms = 1e6 * faStrapResistances_ohm[ix];
        }
        if (bNew) lstRes.Add(oBR);
      }

      // One notification covers every strap and both external resistances.
      NotifyModelChanged(true);
      #endregion
    }

    /// <summary>
    /// Returns the chosen path, or null when the dialog is not closed with OK. The filter string
    /// alternates descriptions and file patterns.
    /// </summary>
    private string GetCsvFile(string sFilter)
    {
      using (OpenFileDialog oFileDlg = new OpenFileDialog())
      {
        oFileDlg.Filter = sFilter;
        oFileDlg.AddExtension = true;
        oFileDlg.RestoreDirectory = true;
        // Because the dialog checks existence, a returned path named an existing file at the
        // moment it was chosen.
        oFileDlg.CheckFileExists = true;
        oFileDlg.Multiselect = false;

        // The caller treats null as a cancelled pick and returns.
        if (DialogResult.OK != oFileDlg.ShowDialog(this))
          return null;

        return oFileDlg.FileName;
      }

    }

    private void LayoutThisPanel()
    {
      // For example, a 370-pixel panel with grid1 at 50 and a 35-pixel options panel leaves 370 -
      // 50 - 55 = 265 pixels of height for grid1.
      if (grid1.UseNewLayoutApproach)
        // dynamically determine height of the grid
        grid1.FitExactWithinSize(Width, Height - grid1.Top - (20 + pnlBelravelOptions.Height));

      // horizontal center the grid
      gridHdr.Left = Math.Max(1, (Width - gridHdr.Width) / 2);
      // Both grids are centred but never placed left of x = 1. A 1257-pixel panel with a
      // 1121-pixel header gives a left of 68.
      grid1.Left = Math.Max(1, (Width - grid1.Width) / 2);

      // gridT is pinned 60 pixels in from grid1's right edge, so it follows grid1 when grid1 is
      // re-centred.
      gridT.Left = grid1.Right - (gridT.Width + 60);

      // The button is created in OnLoad, and layout can run before that.
      if (m_oAddDataButton != null)
      {
        // horizontal center the extra options
        int nw = m_oAddDataButton.Width + gridX.ExactWidth + 25;
        // The button and the extras strip are centred as one block with a 25-pixel allowance, and
        // the strip then sits 20 pixels to the right of the button.
        m_oAddDataButton.Left = Math.Max(2, (pnlBelravelOptions.Width - nw) / 2);
        gridX.Left = m_oAddDataButton.Right + 20;
      }
    }

    #endregion
    #endregion

    #region Methods - Report engine

    /// <summary>
    /// Builds the report for on-screen preview.
    /// </summary>
    public void PrintBatteryTest()
    {
      BuildReport(EReportOutput.PrintPreview);
    }

    /// <summary>
    /// Parameters are built for a test details report of the current run only. Unsaved edits are
    /// saved to a temporary file when needed, then the report is rendered either in this process or
    /// in the reporter process.
    /// </summary>
    public void BuildReport(EReportOutput eReportOutput)
    {
      F6ReportParameters oParms = new F6ReportParameters();
      // This is a Station Battery panel only, so always Test details         
      oParms.Type = new TestDetailsReportType();

      // This is replaced by AddContentSelections below, which sets Contents itself.
      oParms.Contents = oParms.Type.GetContents();

      oParms.Style.TitleText = "ProtectionSuite Test Details";

      oParms.ReportTimeUnits = TabPanelBase.SessionPreferences.UnitsTime;
      oParms.ReportOutput = eReportOutput;

      // The wait cursor is shown and painted before the potentially slow save and render. It is
      // reset at the end.
      TopLevelControl.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      TopLevelControl.Refresh();

      AddContentSelections(oParms);
      // An unsaved model is written to a temp file so the report reflects the current edits. The
      // in-process path deletes that file afterwards. The subprocess path hands deletion to the
      // reporter through DeleteSourceOnCompletion.
      bool isTemp = PSDispatcher.ModelNeedsSave;
      string sCurrentFilePath = isTemp ? PSDispatcher.SaveRelayToTemp() : PSDispatcher.PackagePath;
      // The displayed name is taken from the package path even when the data comes from a
      // temporary file.
      string sCurrentDisplay = Path.GetFileName(PSDispatcher.PackagePath);
      AddTestSelections(oParms, sCurrentFilePath, sCurrentDisplay);

      // For example, one source gives 3 ticks, plus 1 when any top-level summary is included.
      // AddContentSelections turns all of those summaries off.
      oParms.EstimatedProgressTickCount = 1 + 2 * (oParms.Sources.Count);     // + 2 x total number of sources

      if (((TestDetailsReportType)oParms.Type).IncludesAnyTopLevelSummary((TestDetailsReportContents)oParms.Contents))
        oParms.EstimatedProgressTickCount += oParms.Sources.Count;              // up to one progress tick per source added

      // The subprocess path waits for the reporter to exit, so both branches return only after
      // rendering.
      if (ReportHelper.RunReportInSubprocess)
      {
        LaunchReporterAndWait(oParms, isTemp);
      }
      else
      {
        ReportHelper.RenderReportAdv(oParms, (Form)Dispatcher.MainForm);
        if (isTemp)
          File.Delete(sCurrentFilePath);

        // Rendering in this process can change the reference frequency, so it is reset from the
        // relay afterwards.
        if (PSDispatcher.Relay != null)
          TimeUnitsConverter.Instance.ReferenceFrequency = PSDispatcher.RelayNominalFrequency;
      }

      TopLevelControl.Cursor = System.Windows.Forms.Cursors.Default;

    }

    /// <summary>
    /// Parameters reach the reporter through a temporary file named on the command line. The
    /// reporter executable is expected next to the running application.
    /// </summary>
    private void LaunchReporterAndWait(F6ReportParameters oParms, bool bIsTempSource)
    {
      oParms.DeleteSourceOnCompletion = bIsTempSource;

      // serialize report parms to a file
      string sParmsFile = Path.GetTempFileName();
      F6ReportParameters.Serializer.Serialize(oParms, sParmsFile);

      // prep cmd line arg
      var shortCmdLineArg = ReportEngine.REPORT_CONTEXT_FLAG + ReportEngine.PARMS_ARG_TAG + sParmsFile;

      // get path to PSReporter.exe
      string sExePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PSReporter.exe");

      // launch, passing cmd line arg and wait for it to exit
      ProcessStartInfo psi = new ProcessStartInfo(sExePath, shortCmdLineArg);
      Process proc = new Process();
      proc.StartInfo = psi;
      proc.Start();
      // This blocks the UI thread until the reporter process exits.
      proc.WaitForExit();
    }

    /// <summary>
    /// A single source named Source0 is built for the given path. It is added, and run 0 selected,
    /// only when the test is enabled.
    /// </summary>
    private void AddTestSelections(F6ReportParameters oParms, string sCurrentFilePath, string sCurrentDisplay)
    {
      if (SBTest.CurrentTestRun != null)
      {
        TestBase oTest = SBTest;
        ReportSource oSource = ((F6ReportType)oParms.Type).GetF6ReportSource(sCurrentFilePath, F6ReportType.ESource.ReadMemoryF6R, String.Format("Source{0}", 0));
        if (oTest.Enabled.CurrentValue)
        {
          oParms.Sources.Add(oSource);
          // If we need to include this test, add all of its Runs to the selection list.  
          AddTestRunToReport(oParms, sCurrentFilePath, oTest.Id, 0);
        }
      }
    }

    private void AddTestRunToReport(ReportParameters oParms, string sSourcePath, Guid oOid, int ixRun)
    {
      // The source is looked up by path, so it must be the same path used to build the source in
      // AddTestSelections. Only run index 0 is selected.
      ReportSource oSource = oParms.Sources.Find(sSourcePath);
      if (oSource != null)
      {
        SelectedItem oItem = new SelectedItem(oSource, oOid, ixRun);
        oParms.Selection.Add(oItem);
      }
    }

    /// <summary>
    /// This starts from a fresh contents object and turns on the relay, nameplate, plan, test, and
    /// history result and data entry sections. Every other listed section is turned off.
    /// </summary>
    private void AddContentSelections(F6ReportParameters oParms)
    {
      TestDetailsReportContents oContents = (TestDetailsReportContents)oParms.Type.GetContents();

      //Set the report contents
      oContents.IncludeRelayValue = true;
      oContents.IncludeHistoryResultsValue = true;
      oContents.IncludeHistoryDataEntryValue = true;
      oContents.IncludeHistoryValue = true;
      oContents.IncludeTestValue = true;
      oContents.IncludePlanValue = true;
      oContents.IncludeTopLevelTestRunsSummaryValue = false;
      oContents.IncludeRelayNameplateValue = true;
      oContents.IncludeTopLevelRelaySummaryValue = false;
      oContents.IncludeTopLevelTestPlansSummaryValue = false;
      oContents.IncludeTopLevelTestsSummaryValue = false;
      oContents.IncludeRelayPlansSummaryValue = false;
      oContents.IncludeRelayAssocNameplateValue = false;
      oContents.IncludeRelaySettingsValue = false;
      oContents.IncludeRelayFoundLeftSettingsValue = false;
      oContents.IncludeRelayAllSettingsValue = false;
      oContents.IncludeRelayWorksheetValue = false;
      oContents.IncludeRelayNotesValue = false;
      oContents.IncludeRelayInstrumentsUsedValue = false;
      oContents.IncludePlanTestsSummaryValue = false;
      oContents.IncludePlanWorksheetValue = false;
      oContents.IncludePlanNotesValue = false;
      oContents.IncludeTestDetailDocStepsValue = false;
      oContents.IncludeTestRunsSummaryValue = false;
      oContents.IncludeTestParametersValue = false;
      oContents.IncludeTestWorksheetValue = false;
      oContents.IncludeTestSenseSettingsValue = false;
      oContents.IncludeTestPlannedPlotValue = false;
      oContents.IncludeTestNotesValue = false;
      oContents.IncludeTestAuxTimersValue = false;
      oContents.IncludeTestInstrumentInfoValue = false;
      oContents.IncludeTestSpreadsheetValue = false;
      oContents.IncludeTestControlPanelValue = false;
      oContents.IncludeTestPointsValue = false;
      oContents.IncludeHistoryParametersValue = false;
      oContents.IncludeHistorySenseSettingsValue = false;
      oContents.IncludeHistoryPlannedPlotValue = false;
      oContents.IncludeHistoryNotesValue = false;
      oContents.IncludeHistoryResultsPlotValue = false;
      oContents.IncludeHistoryRecordingsValue = false;
      oContents.IncludeHistoryAuxTimersValue = false;
      oContents.IncludeHistorySpreadsheetValue = false;
      oContents.IncludeHistoryControlPanelValue = false;

      oParms.Contents = oContents;
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// The designer component container is released when disposing. The child controls are released
    /// by the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout. In grid1's 33 columns, columns 18 to 33 mirror columns 1 to 16,
    /// with the 5-pixel column 17 between them. Merged header cells come from covered ranges, and
    /// header texts from range styles.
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
      GridRangeStyle gridRangeStyle70 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle71 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle72 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle73 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle74 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle75 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle76 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle77 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle78 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle79 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle80 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle81 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle82 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle83 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle84 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle85 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle86 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle87 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle88 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle89 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle90 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle91 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle92 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle93 = new GridRangeStyle();
      this.grid1 = new Obsaro.UI.Grid.BoundGrid();
      this.gridHdr = new Obsaro.UI.Grid.BoundGrid();
      this.gridT = new Obsaro.UI.Grid.BoundGrid();
      this.pnlBelravelOptions = new System.Windows.Forms.Panel();
      this.lblSpacer = new System.Windows.Forms.Label();
      this.gridX = new Obsaro.UI.Grid.BoundGrid();
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridHdr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridT)).BeginInit();
      this.pnlBelravelOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridX)).BeginInit();
      this.SuspendLayout();
      // 
      // grid1
      // 
      this.grid1.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
      this.grid1.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.DoNotChangeCurrentCell;
      this.grid1.ColCount = 33;
      this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
            new GridColWidth(0, 13),
            new GridColWidth(1, 27),
            new GridColWidth(2, 35),
            new GridColWidth(3, 35),
            new GridColWidth(4, 35),
            new GridColWidth(5, 35),
            new GridColWidth(6, 38),
            new GridColWidth(7, 40),
            new GridColWidth(8, 40),
            new GridColWidth(9, 40),
            new GridColWidth(10, 41),
            new GridColWidth(11, 41),
            new GridColWidth(12, 41),
            new GridColWidth(13, 32),
            new GridColWidth(14, 40),
            new GridColWidth(15, 22),
            new GridColWidth(16, 22),
            new GridColWidth(17, 5),
            new GridColWidth(18, 27),
            new GridColWidth(19, 35),
            new GridColWidth(20, 35),
            new GridColWidth(21, 35),
            new GridColWidth(22, 35),
            new GridColWidth(23, 38),
            new GridColWidth(24, 40),
            new GridColWidth(25, 40),
            new GridColWidth(26, 40),
            new GridColWidth(27, 41),
            new GridColWidth(28, 41),
            new GridColWidth(29, 41),
            new GridColWidth(30, 32),
            new GridColWidth(31, 40),
            new GridColWidth(32, 22),
            new GridColWidth(33, 22)});
      this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
            GridRangeInfo.Cells(2, 1, 3, 1),
            GridRangeInfo.Cells(2, 18, 3, 18),
            GridRangeInfo.Cells(2, 13, 3, 13),
            GridRangeInfo.Cells(2, 5, 3, 5),
            GridRangeInfo.Cells(2, 14, 3, 14),
            GridRangeInfo.Cells(2, 6, 3, 6),
            GridRangeInfo.Cells(2, 22, 3, 22),
            GridRangeInfo.Cells(2, 23, 3, 23),
            GridRangeInfo.Cells(2, 30, 3, 30),
            GridRangeInfo.Cells(2, 31, 3, 31),
            GridRangeInfo.Cells(2, 15, 3, 16),
            GridRangeInfo.Cells(2, 32, 3, 33),
            GridRangeInfo.Cells(1, 1, 1, 33),
            GridRangeInfo.Cells(2, 7, 2, 9),
            GridRangeInfo.Cells(2, 24, 2, 26),
            GridRangeInfo.Cells(2, 2, 2, 4),
            GridRangeInfo.Cells(2, 19, 2, 21),
            GridRangeInfo.Cells(2, 10, 2, 12),
            GridRangeInfo.Cells(2, 27, 2, 29)});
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
      this.grid1.Location = new System.Drawing.Point(8, 43);
      this.grid1.MaxRows = -1;
      this.grid1.Name = "grid1";
      this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
      this.grid1.Properties.MarkColHeader = false;
      this.grid1.Properties.MarkRowHeader = false;
      gridRangeStyle1.Range = GridRangeInfo.Col(17);
      gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle2.Range = GridRangeInfo.Cell(1, 1);
      gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle2.StyleInfo.Text = "Station Battery Measurements";
      gridRangeStyle3.Range = GridRangeInfo.Cell(1, 2);
      gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle3.StyleInfo.Text = "";
      gridRangeStyle4.Range = GridRangeInfo.Cell(1, 7);
      gridRangeStyle4.StyleInfo.BaseStyle = "";
      gridRangeStyle4.StyleInfo.Text = "";
      gridRangeStyle5.Range = GridRangeInfo.Cell(2, 1);
      gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle5.StyleInfo.Text = "#";
      gridRangeStyle6.Range = GridRangeInfo.Cell(2, 2);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle6.StyleInfo.Text = "Specific Gravity";
      gridRangeStyle7.Range = GridRangeInfo.Cell(2, 3);
      gridRangeStyle7.StyleInfo.Text = "";
      gridRangeStyle8.Range = GridRangeInfo.Cell(2, 4);
      gridRangeStyle8.StyleInfo.BaseStyle = "";
      gridRangeStyle8.StyleInfo.Text = "";
      gridRangeStyle9.Range = GridRangeInfo.Cell(2, 5);
      gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle9.StyleInfo.Text = "Volts";
      gridRangeStyle10.Range = GridRangeInfo.Cell(2, 6);
      gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle10.StyleInfo.Text = "Jump";
      gridRangeStyle11.Range = GridRangeInfo.Cell(2, 7);
      gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle11.StyleInfo.Text = "Cell Conductivity Mhos ";
      gridRangeStyle12.Range = GridRangeInfo.Cell(2, 8);
      gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle12.StyleInfo.Text = "";
      gridRangeStyle13.Range = GridRangeInfo.Cell(2, 9);
      gridRangeStyle13.StyleInfo.Text = "";
      gridRangeStyle14.Range = GridRangeInfo.Cell(2, 10);
      gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle14.StyleInfo.Text = "Strap Resististance MicroOhms";
      gridRangeStyle15.Range = GridRangeInfo.Cells(2, 11, 2, 12);
      gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle15.StyleInfo.Text = "";
      gridRangeStyle16.Range = GridRangeInfo.Cell(2, 13);
      gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle16.StyleInfo.Text = "Corr";
      gridRangeStyle17.Range = GridRangeInfo.Cell(2, 14);
      gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle17.StyleInfo.Text = "Long Strap";
      gridRangeStyle18.Range = GridRangeInfo.Cell(2, 15);
      gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle18.StyleInfo.Text = "Swap Jar";
      gridRangeStyle19.Range = GridRangeInfo.Cell(2, 16);
      gridRangeStyle19.StyleInfo.BaseStyle = "";
      gridRangeStyle19.StyleInfo.Text = "";
      gridRangeStyle20.Range = GridRangeInfo.Cell(2, 17);
      gridRangeStyle20.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle20.StyleInfo.Text = "";
      gridRangeStyle21.Range = GridRangeInfo.Cell(2, 18);
      gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle21.StyleInfo.Text = "#";
      gridRangeStyle22.Range = GridRangeInfo.Cell(2, 19);
      gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle22.StyleInfo.Text = "Specific Gravity";
      gridRangeStyle23.Range = GridRangeInfo.Cell(2, 20);
      gridRangeStyle23.StyleInfo.Text = "";
      gridRangeStyle24.Range = GridRangeInfo.Cell(2, 21);
      gridRangeStyle24.StyleInfo.BaseStyle = "";
      gridRangeStyle24.StyleInfo.Text = "";
      gridRangeStyle25.Range = GridRangeInfo.Cell(2, 22);
      gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle25.StyleInfo.Text = "Volts";
      gridRangeStyle26.Range = GridRangeInfo.Cell(2, 23);
      gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle26.StyleInfo.Text = "Jump";
      gridRangeStyle27.Range = GridRangeInfo.Cell(2, 24);
      gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle27.StyleInfo.Text = "Cell Conductivity Mhos ";
      gridRangeStyle28.Range = GridRangeInfo.Cell(2, 25);
      gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle28.StyleInfo.Text = "";
      gridRangeStyle29.Range = GridRangeInfo.Cell(2, 26);
      gridRangeStyle29.StyleInfo.Text = "";
      gridRangeStyle30.Range = GridRangeInfo.Cell(2, 27);
      gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle30.StyleInfo.Text = "Strap Resististance MicroOhms";
      gridRangeStyle31.Range = GridRangeInfo.Cells(2, 28, 2, 29);
      gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle31.StyleInfo.Text = "";
      gridRangeStyle32.Range = GridRangeInfo.Cell(2, 30);
      gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle32.StyleInfo.Text = "Corr";
      gridRangeStyle33.Range = GridRangeInfo.Cell(2, 31);
      gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle33.StyleInfo.Text = "Long Strap";
      gridRangeStyle34.Range = GridRangeInfo.Cell(2, 32);
      gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle34.StyleInfo.Text = "Swap Jar";
      gridRangeStyle35.Range = GridRangeInfo.Cell(2, 33);
      gridRangeStyle35.StyleInfo.BaseStyle = "";
      gridRangeStyle35.StyleInfo.Text = "";
      gridRangeStyle36.Range = GridRangeInfo.Cell(3, 2);
      gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle36.StyleInfo.Text = "Read x1000";
      gridRangeStyle37.Range = GridRangeInfo.Cell(3, 3);
      gridRangeStyle37.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle37.StyleInfo.Text = "T Comp";
      gridRangeStyle38.Range = GridRangeInfo.Cell(3, 4);
      gridRangeStyle38.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle38.StyleInfo.Text = "Add'd H2O";
      gridRangeStyle39.Range = GridRangeInfo.Cell(3, 7);
      gridRangeStyle39.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle39.StyleInfo.Text = "Base";
      gridRangeStyle40.Range = GridRangeInfo.Cell(3, 8);
      gridRangeStyle40.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle40.StyleInfo.Text = "Actual";
      gridRangeStyle41.Range = GridRangeInfo.Cell(3, 9);
      gridRangeStyle41.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle41.StyleInfo.Text = "T Comp";
      gridRangeStyle42.Range = GridRangeInfo.Cell(3, 10);
      gridRangeStyle42.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle42.StyleInfo.Text = "Base";
      gridRangeStyle43.Range = GridRangeInfo.Cell(3, 11);
      gridRangeStyle43.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle43.StyleInfo.Text = "Actual Strap1";
      gridRangeStyle44.Range = GridRangeInfo.Cell(3, 12);
      gridRangeStyle44.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle44.StyleInfo.Text = "Actual Strap2";
      gridRangeStyle45.Range = GridRangeInfo.Cell(3, 19);
      gridRangeStyle45.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle45.StyleInfo.Text = "Read x1000";
      gridRangeStyle46.Range = GridRangeInfo.Cell(3, 20);
      gridRangeStyle46.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle46.StyleInfo.Text = "T Comp";
      gridRangeStyle47.Range = GridRangeInfo.Cell(3, 21);
      gridRangeStyle47.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle47.StyleInfo.Text = "Add'd H2O";
      gridRangeStyle48.Range = GridRangeInfo.Cell(3, 24);
      gridRangeStyle48.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle48.StyleInfo.Text = "Base";
      gridRangeStyle49.Range = GridRangeInfo.Cell(3, 25);
      gridRangeStyle49.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle49.StyleInfo.Text = "Actual";
      gridRangeStyle50.Range = GridRangeInfo.Cell(3, 26);
      gridRangeStyle50.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle50.StyleInfo.Text = "T Comp";
      gridRangeStyle51.Range = GridRangeInfo.Cell(3, 27);
      gridRangeStyle51.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle51.StyleInfo.Text = "Base";
      gridRangeStyle52.Range = GridRangeInfo.Cell(3, 28);
      gridRangeStyle52.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle52.StyleInfo.Text = "Actual Strap1";
      gridRangeStyle53.Range = GridRangeInfo.Cell(3, 29);
      gridRangeStyle53.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle53.StyleInfo.Text = "Actual Strap2";
      gridRangeStyle54.Range = GridRangeInfo.Cell(4, 1);
      gridRangeStyle54.StyleInfo.Text = "123";
      gridRangeStyle55.Range = GridRangeInfo.Cell(4, 2);
      gridRangeStyle55.StyleInfo.Text = "1234";
      gridRangeStyle56.Range = GridRangeInfo.Cell(4, 3);
      gridRangeStyle56.StyleInfo.Text = "1.234";
      gridRangeStyle57.Range = GridRangeInfo.Cell(4, 4);
      gridRangeStyle57.StyleInfo.CellType = "CheckBox";
      gridRangeStyle58.Range = GridRangeInfo.Cell(4, 5);
      gridRangeStyle58.StyleInfo.Text = "2.16";
      gridRangeStyle59.Range = GridRangeInfo.Cell(4, 6);
      gridRangeStyle59.StyleInfo.CellType = "CheckBox";
      gridRangeStyle60.Range = GridRangeInfo.Cell(4, 7);
      gridRangeStyle60.StyleInfo.Text = "12345";
      gridRangeStyle61.Range = GridRangeInfo.Cell(4, 8);
      gridRangeStyle61.StyleInfo.Text = "1234";
      gridRangeStyle62.Range = GridRangeInfo.Cell(4, 9);
      gridRangeStyle62.StyleInfo.Text = "1.234";
      gridRangeStyle63.Range = GridRangeInfo.Cell(4, 10);
      gridRangeStyle63.StyleInfo.Text = "123";
      gridRangeStyle64.Range = GridRangeInfo.Cells(4, 11, 4, 12);
      gridRangeStyle64.StyleInfo.Text = "123.4";
      gridRangeStyle65.Range = GridRangeInfo.Cells(4, 13, 4, 14);
      gridRangeStyle65.StyleInfo.CellType = "CheckBox";
      gridRangeStyle66.Range = GridRangeInfo.Cell(4, 16);
      gridRangeStyle66.StyleInfo.CellType = "TextBox";
      gridRangeStyle66.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
      gridRangeStyle66.StyleInfo.Text = "0";
      gridRangeStyle67.Range = GridRangeInfo.Cell(4, 18);
      gridRangeStyle67.StyleInfo.Text = "123";
      gridRangeStyle68.Range = GridRangeInfo.Cell(4, 19);
      gridRangeStyle68.StyleInfo.Text = "1234";
      gridRangeStyle69.Range = GridRangeInfo.Cell(4, 20);
      gridRangeStyle69.StyleInfo.Text = "1.234";
      gridRangeStyle70.Range = GridRangeInfo.Cell(4, 21);
      gridRangeStyle70.StyleInfo.CellType = "CheckBox";
      gridRangeStyle71.Range = GridRangeInfo.Cell(4, 22);
      gridRangeStyle71.StyleInfo.Text = "2.16";
      gridRangeStyle72.Range = GridRangeInfo.Cell(4, 23);
      gridRangeStyle72.StyleInfo.CellType = "CheckBox";
      gridRangeStyle73.Range = GridRangeInfo.Cells(4, 24, 4, 25);
      gridRangeStyle73.StyleInfo.Text = "12345";
      gridRangeStyle74.Range = GridRangeInfo.Cell(4, 26);
      gridRangeStyle74.StyleInfo.Text = "1.234";
      gridRangeStyle75.Range = GridRangeInfo.Cells(4, 27, 4, 29);
      gridRangeStyle75.StyleInfo.Text = "123.4";
      gridRangeStyle76.Range = GridRangeInfo.Cells(4, 30, 4, 31);
      gridRangeStyle76.StyleInfo.CellType = "CheckBox";
      gridRangeStyle77.Range = GridRangeInfo.Cell(4, 33);
      gridRangeStyle77.StyleInfo.CellType = "TextBox";
      gridRangeStyle77.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
      gridRangeStyle77.StyleInfo.Text = "";
      this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
            gridRangeStyle1, gridRangeStyle2, gridRangeStyle3, gridRangeStyle4, gridRangeStyle5, gridRangeStyle6, gridRangeStyle7,
            gridRangeStyle8, gridRangeStyle9, gridRangeStyle10, gridRangeStyle11, gridRangeStyle12, gridRangeStyle13, gridRangeStyle14,
            gridRangeStyle15, gridRangeStyle16, gridRangeStyle17, gridRangeStyle18, gridRangeStyle19, gridRangeStyle20, gridRangeStyle21,
            gridRangeStyle22, gridRangeStyle23, gridRangeStyle24, gridRangeStyle25, gridRangeStyle26, gridRangeStyle27, gridRangeStyle28,
            gridRangeStyle29, gridRangeStyle30, gridRangeStyle31, gridRangeStyle32, gridRangeStyle33, gridRangeStyle34, gridRangeStyle35,
            gridRangeStyle36, gridRangeStyle37, gridRangeStyle38, gridRangeStyle39, gridRangeStyle40, gridRangeStyle41, gridRangeStyle42,
            gridRangeStyle43, gridRangeStyle44, gridRangeStyle45, gridRangeStyle46, gridRangeStyle47, gridRangeStyle48, gridRangeStyle49,
            gridRangeStyle50, gridRangeStyle51, gridRangeStyle52, gridRangeStyle53, gridRangeStyle54, gridRangeStyle55, gridRangeStyle56,
            gridRangeStyle57, gridRangeStyle58, gridRangeStyle59, gridRangeStyle60, gridRangeStyle61, gridRangeStyle62, gridRangeStyle63,
            gridRangeStyle64, gridRangeStyle65, gridRangeStyle66, gridRangeStyle67, gridRangeStyle68, gridRangeStyle69, gridRangeStyle70,
            gridRangeStyle71, gridRangeStyle72, gridRangeStyle73, gridRangeStyle74, gridRangeStyle75, gridRangeStyle76, gridRangeStyle77});
      this.grid1.ResizeColsBehavior = GridResizeCellsBehavior.ResizeAll | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.AllowDragOutside | GridResizeCellsBehavior.OnlyHeader;
      this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grid1.RowCount = 4;
      this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
            new GridRowHeight(0, 21),
            new GridRowHeight(2, 31),
            new GridRowHeight(3, 29)});
      this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.grid1.Size = new System.Drawing.Size(1246, 145);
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
      // gridHdr
      // 
      this.gridHdr.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
      this.gridHdr.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.DoNotChangeCurrentCell;
      this.gridHdr.ColCount = 12;
      this.gridHdr.ColWidthEntries.AddRange(new GridColWidth[] {
            new GridColWidth(0, 13),
            new GridColWidth(1, 80),
            new GridColWidth(2, 110),
            new GridColWidth(3, 94),
            new GridColWidth(4, 115),
            new GridColWidth(6, 115),
            new GridColWidth(8, 150),
            new GridColWidth(9, 88),
            new GridColWidth(10, 26),
            new GridColWidth(11, 77),
            new GridColWidth(12, 26)});
      this.gridHdr.DefaultColWidth = 100;
      this.gridHdr.DefaultRowHeight = 23;
      this.gridHdr.ForceGridToExactSize = false;
      this.gridHdr.ForceVerticalFitToParent = false;
      this.gridHdr.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridHdr.HighlightFrozenLine = false;
      this.gridHdr.HMargin = 10;
      this.gridHdr.HorizontalThumbTrack = true;
      this.gridHdr.HScrollBehavior = GridScrollbarMode.Disabled;
      this.gridHdr.HScrollPixel = true;
      this.gridHdr.Location = new System.Drawing.Point(45, 3);
      this.gridHdr.MaxRows = -1;
      this.gridHdr.Name = "gridHdr";
      this.gridHdr.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
      this.gridHdr.Properties.MarkColHeader = false;
      this.gridHdr.Properties.MarkRowHeader = false;
      gridRangeStyle78.Range = GridRangeInfo.Cell(1, 1);
      gridRangeStyle78.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle78.StyleInfo.Text = "Location";
      gridRangeStyle79.Range = GridRangeInfo.Cell(1, 3);
      gridRangeStyle79.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle79.StyleInfo.Text = "Date Installed";
      gridRangeStyle80.Range = GridRangeInfo.Cell(1, 5);
      gridRangeStyle80.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle80.StyleInfo.Text = "Battery Model";
      gridRangeStyle81.Range = GridRangeInfo.Cell(1, 7);
      gridRangeStyle81.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle81.StyleInfo.Text = "Charger Model";
      gridRangeStyle82.Range = GridRangeInfo.Cell(1, 9);
      gridRangeStyle82.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle82.StyleInfo.Text = "Strap Req'd";
      gridRangeStyle83.Range = GridRangeInfo.Cell(1, 11);
      gridRangeStyle83.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle83.StyleInfo.Text = "Dual Straps";
      this.gridHdr.RangeStyles.AddRange(new GridRangeStyle[] {
            gridRangeStyle78, gridRangeStyle79, gridRangeStyle80, gridRangeStyle81, gridRangeStyle82, gridRangeStyle83});
      this.gridHdr.ResizeColsBehavior = GridResizeCellsBehavior.ResizeAll | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.AllowDragOutside | GridResizeCellsBehavior.OnlyHeader;
      this.gridHdr.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridHdr.RowCount = 1;
      this.gridHdr.RowHeightEntries.AddRange(new GridRowHeight[] {
            new GridRowHeight(0, 8)});
      this.gridHdr.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.gridHdr.Size = new System.Drawing.Size(1121, 40);
      this.gridHdr.SizingParent = this;
      this.gridHdr.SmartSizeBox = false;
      this.gridHdr.TabIndex = 3;
      this.gridHdr.ThemesEnabled = true;
      this.gridHdr.UseNewLayoutApproach = false;
      this.gridHdr.UseRightToLeftCompatibleTextBox = true;
      this.gridHdr.VerticalThumbTrack = true;
      this.gridHdr.VMargin = 10;
      this.gridHdr.VScrollBehavior = GridScrollbarMode.Disabled;
      this.gridHdr.VScrollPixel = true;
      this.gridHdr.WatermarkString = null;
      this.gridHdr.WrapByColumns = false;
      // 
      // gridT
      // 
      this.gridT.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
      this.gridT.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.DoNotChangeCurrentCell;
      this.gridT.ColCount = 3;
      this.gridT.ColWidthEntries.AddRange(new GridColWidth[] {
            new GridColWidth(0, 13),
            new GridColWidth(1, 134),
            new GridColWidth(2, 61),
            new GridColWidth(3, 49)});
      this.gridT.DefaultColWidth = 100;
      this.gridT.DefaultRowHeight = 23;
      this.gridT.ForceGridToExactSize = false;
      this.gridT.ForceVerticalFitToParent = false;
      this.gridT.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridT.HighlightFrozenLine = false;
      this.gridT.HMargin = 10;
      this.gridT.HorizontalThumbTrack = true;
      this.gridT.HScrollBehavior = GridScrollbarMode.Disabled;
      this.gridT.HScrollPixel = true;
      this.gridT.Location = new System.Drawing.Point(374, 260);
      this.gridT.MaxRows = -1;
      this.gridT.Name = "gridT";
      this.gridT.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
      this.gridT.Properties.MarkColHeader = false;
      this.gridT.Properties.MarkRowHeader = false;
      gridRangeStyle84.Range = GridRangeInfo.Cell(1, 1);
      gridRangeStyle84.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle84.StyleInfo.BorderMargins.Right = 5;
      gridRangeStyle84.StyleInfo.Font.Size = 7.5F;
      gridRangeStyle84.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
      gridRangeStyle84.StyleInfo.Text = "Electrolyte Temp";
      this.gridT.RangeStyles.AddRange(new GridRangeStyle[] {
            gridRangeStyle84});
      this.gridT.ResizeColsBehavior = GridResizeCellsBehavior.ResizeAll | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.AllowDragOutside | GridResizeCellsBehavior.OnlyHeader;
      this.gridT.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridT.RowCount = 1;
      this.gridT.RowHeightEntries.AddRange(new GridRowHeight[] {
            new GridRowHeight(0, 13)});
      this.gridT.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.gridT.Size = new System.Drawing.Size(288, 49);
      this.gridT.SizingParent = this;
      this.gridT.SmartSizeBox = false;
      this.gridT.TabIndex = 4;
      this.gridT.ThemesEnabled = true;
      this.gridT.UseNewLayoutApproach = false;
      this.gridT.UseRightToLeftCompatibleTextBox = true;
      this.gridT.VerticalThumbTrack = true;
      this.gridT.VMargin = 10;
      this.gridT.VScrollBehavior = GridScrollbarMode.Disabled;
      this.gridT.VScrollPixel = true;
      this.gridT.WatermarkString = null;
      this.gridT.WrapByColumns = false;
      // 
      // pnlBelravelOptions
      // 
      this.pnlBelravelOptions.Controls.Add(this.lblSpacer);
      this.pnlBelravelOptions.Controls.Add(this.gridX);
      this.pnlBelravelOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBelravelOptions.Location = new System.Drawing.Point(0, 335);
      this.pnlBelravelOptions.Name = "pnlBelravelOptions";
      this.pnlBelravelOptions.Size = new System.Drawing.Size(1257, 35);
      this.pnlBelravelOptions.TabIndex = 5;
      // 
      // lblSpacer
      // 
      this.lblSpacer.Location = new System.Drawing.Point(163, 17);
      this.lblSpacer.Name = "lblSpacer";
      this.lblSpacer.Size = new System.Drawing.Size(20, 10);
      this.lblSpacer.TabIndex = 6;
      // 
      // gridX
      // 
      this.gridX.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
      this.gridX.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.DoNotChangeCurrentCell;
      this.gridX.ColCount = 12;
      this.gridX.ColWidthEntries.AddRange(new GridColWidth[] {
            new GridColWidth(0, 13),
            new GridColWidth(1, 98),
            new GridColWidth(2, 90),
            new GridColWidth(3, 83),
            new GridColWidth(4, 90),
            new GridColWidth(5, 90),
            new GridColWidth(6, 45),
            new GridColWidth(7, 90),
            new GridColWidth(8, 45),
            new GridColWidth(9, 85),
            new GridColWidth(10, 50),
            new GridColWidth(11, 85),
            new GridColWidth(12, 50)});
      this.gridX.DefaultColWidth = 100;
      this.gridX.DefaultRowHeight = 23;
      this.gridX.ForceGridToExactSize = false;
      this.gridX.ForceVerticalFitToParent = false;
      this.gridX.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridX.HighlightFrozenLine = false;
      this.gridX.HMargin = 10;
      this.gridX.HorizontalThumbTrack = true;
      this.gridX.HScrollBehavior = GridScrollbarMode.Disabled;
      this.gridX.HScrollPixel = true;
      this.gridX.Location = new System.Drawing.Point(176, 2);
      this.gridX.MaxRows = -1;
      this.gridX.Name = "gridX";
      gridRangeStyle85.Range = GridRangeInfo.Cell(1, 1);
      gridRangeStyle85.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle85.StyleInfo.Text = "Midtronics S/N";
      gridRangeStyle86.Range = GridRangeInfo.Cell(1, 2);
      gridRangeStyle86.StyleInfo.Text = "192-3304";
      gridRangeStyle87.Range = GridRangeInfo.Cell(1, 3);
      gridRangeStyle87.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle87.StyleInfo.Text = "Megger S/N";
      gridRangeStyle88.Range = GridRangeInfo.Cell(1, 5);
      gridRangeStyle88.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle88.StyleInfo.Text = "Float Voltage";
      gridRangeStyle89.Range = GridRangeInfo.Cell(1, 6);
      gridRangeStyle89.StyleInfo.Format = "0.00";
      gridRangeStyle89.StyleInfo.Text = "2.13";
      gridRangeStyle90.Range = GridRangeInfo.Cell(1, 7);
      gridRangeStyle90.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle90.StyleInfo.Text = "Avg conduct.";
      gridRangeStyle91.Range = GridRangeInfo.Cell(1, 8);
      gridRangeStyle91.StyleInfo.Text = "12345";
      gridRangeStyle92.Range = GridRangeInfo.Cell(1, 9);
      gridRangeStyle92.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle92.StyleInfo.Text = "Extern Res 1";
      gridRangeStyle93.Range = GridRangeInfo.Cell(1, 11);
      gridRangeStyle93.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle93.StyleInfo.Text = "Extern Res 2";
      this.gridX.RangeStyles.AddRange(new GridRangeStyle[] {
            gridRangeStyle85, gridRangeStyle86, gridRangeStyle87, gridRangeStyle88, gridRangeStyle89,
            gridRangeStyle90, gridRangeStyle91, gridRangeStyle92, gridRangeStyle93});
      this.gridX.ResizeColsBehavior = GridResizeCellsBehavior.ResizeAll | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.AllowDragOutside | GridResizeCellsBehavior.OnlyHeader;
      this.gridX.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridX.RowCount = 1;
      this.gridX.RowHeightEntries.AddRange(new GridRowHeight[] {
            new GridRowHeight(0, 8)});
      this.gridX.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.gridX.Size = new System.Drawing.Size(920, 40);
      this.gridX.SizingParent = this;
      this.gridX.SmartSizeBox = false;
      this.gridX.TabIndex = 4;
      this.gridX.ThemesEnabled = true;
      this.gridX.UseNewLayoutApproach = false;
      this.gridX.UseRightToLeftCompatibleTextBox = true;
      this.gridX.VerticalThumbTrack = true;
      this.gridX.VMargin = 10;
      this.gridX.VScrollBehavior = GridScrollbarMode.Disabled;
      this.gridX.VScrollPixel = true;
      this.gridX.WatermarkString = null;
      this.gridX.WrapByColumns = false;
      // 
      // StationBatteryOverview
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.gridHdr);
      this.Controls.Add(this.pnlBelravelOptions);
      this.Controls.Add(this.gridT);
      this.Controls.Add(this.grid1);
      this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "StationBatteryOverview";
      this.Size = new System.Drawing.Size(1257, 370);
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridHdr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridT)).EndInit();
      this.pnlBelravelOptions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridX)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    #region Fields

    private const Int32 s_ixRow1stItem = 4;   // This is the row where the voltage and resistance data begins

    /// <summary>
    /// The data member name shared by the swap buttons and the matching case in CellChanged, so
    /// both must use this constant.
    /// </summary>
    private const string SWAP_JAR = "SWAP_JAR";

    /// <summary>
    /// True while the measurement rows are built and the strips are editable. It is set by
    /// SetTestRunning and cleared by ResyncToModel.
    /// </summary>
    private bool m_bShowLiveData;
    /// <summary>
    /// Created in OnLoad. Its parent item holds the three data entry actions.
    /// </summary>
    private PopupMenu m_oAddDataMenu;
    private HintPanelMultiButton m_oAddDataButton;

    /// <summary>
    /// Released in Dispose when set.
    /// </summary>
    private IContainer components;
    private BoundGrid grid1;
    private BoundGrid gridHdr;
    private BoundGrid gridT;
    private Panel pnlBelravelOptions;
    private BoundGrid gridX;
    private Label lblSpacer;

    #region Column constants

    // this departs from most grids in that most indices here must be specifically baked to accommodate the wrapping

    private const int BNR = 1;
    /// <summary>
    /// These are header row indexes of grid1, not columns. They are used as row arguments in
    /// AdjustForDualStraps.
    /// </summary>
    private const int HD2 = 2;
    private const int HD3 = 3;

    // These are the columnn indexes on the left hand side of the grid
    private const int NUM = 1;
    /// <summary>
    /// SPG to LOW are hidden as a block without specific gravity, and CLB to TCC as a block without
    /// conductance, so both ranges must stay contiguous.
    /// </summary>
    private const int SPG = 2;
    private const int TCM = 3;
    private const int LOW = 4;
    private const int VLT = 5;
    private const int JMP = 6;
    private const int CLB = 7;
    private const int CLA = 8;
    private const int TCC = 9;
    /// <summary>
    /// STB shows one battery-wide baseline and is shaded non-editable. S1A and S2A hold the
    /// per-cell strap readings.
    /// </summary>
    private const int STB = 10;
    private const int S1A = 11;
    private const int S2A = 12;
    private const int COR = 13;
    private const int LST = 14;
    /// <summary>
    /// SWJ and SWB are filled only on a jar's last measurement.
    /// </summary>
    private const int SWJ = 15;
    private const int SWB = 16;
    /// <summary>
    /// Column 17 is the narrow invisible gutter between the two halves. It is also the offset from
    /// a left-half column to its mirror on the right, so a right-half column is always the left one
    /// plus 17.
    /// </summary>
    private const int GUT = 17;
    #endregion
    #endregion
  }
}
