/*
 * Shows the station battery measurement history for the current test: a list of test runs at top
 * left, a one-row summary grid and a per-cell measurement grid beneath it, and a bar chart on the
 * right. ResyncToModel takes the dispatcher's current test, gives it to the run list and then
 * calls SelectNewTestRun. SelectNewTestRun passes the chosen run to the dispatcher, refills both
 * grids through ResyncGridToModel and rebuilds the chart. The readings come from the primary
 * result of the first test point of the run selected in the run list, and double.MinValue in a
 * reading means it was not taken, so it shows as a blank cell or a zero-height bar.
 * LayoutThisPanel recomputes grid positions on layout, activation, resync and splitter moves. Grid
 * edits return through CellChanged, which can also drop a whole run before telling the base panel
 * the model changed.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;
using Iocomp.Classes;
using Iocomp.Instrumentation;
using Iocomp.Types;
using Iocomp.Instrumentation.Plotting;

using Obsaro.Infrastructure;
using Obsaro.UI.Shared;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Grid;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.Plotting.Model;
using Obsaro.Preferences;
using Obsaro.Units;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// This code provides a UI panel for the History Browser that displays the station battery measurements
    /// </summary>
    /// <example>
    /// This sample shows how to call the <see cref="StaBatteryMeasHistoryBrowser"/> constructor.
    /// <code>
    /// StaBatteryMeasHistoryBrowser DynamicHistoryBrowserPanel = new StaBatteryMeasHistoryBrowser();
    /// </code>
    /// </example>
    public class StaBatteryMeasHistoryBrowser : PSLeafPanelBase, ICellChangeListener
    {
        #region Constants

        /// Column identifier for row headers (1 column) 
        private const int s_ixRow1stItem = 4;  // First row of data for a set
        /// <summary>
        /// Grid column numbers start at 1 because InitializeGrid hides column 0 of both grids.
        /// ResyncExtraGrid reuses NUM as the summary grid's only data row and STB, S2A and LST as
        /// its value columns 10, 12 and 14.
        /// </summary>
        private const int NUM = 1;             // Column index for the #
        private const int SPG = 2;             // Column index for the SpecificGravity
        private const int TCM = 3;             // Column index for the TempCorrMultiplier
        private const int LOW = 4;             // Column index for the IsLowWater
        private const int VLT = 5;             // Column index for the Voltage
        private const int JMP = 6;             // Column index for the IsJumpered
        private const int CLB = 7;             // Column index for the CalcBaseline
        private const int CLA = 8;             // Column index for the CalcActual
        private const int TCC = 9;             // Column index for the TempCorrection
        private const int STB = 10;            // Column index for the Strap BaseLine
        private const int S1A = 11;            // Column index for the Strap Actual 1
        private const int S2A = 12;            // Column index for the Strap Actual 2
        private const int COR = 13;            // Column index for the cOrroded
        private const int LST = 14;            // Column index for LongStraps
        private const int SWJ = 15;            // Column index for Swap jar

        /// <summary>
        /// Marker matched against the data member name in CellChanged; a change carrying it means
        /// the run in the change's tag is to be removed.
        /// </summary>
        private const string DROP_RESULT = "dropresult";
        #endregion Constants
        #region Data Members

        /// Flag that prevents reentrancy of the ResyncToModel logic (due to CellChanged callback)
        private bool m_bInResync;

        /// <summary>
        /// Container for designer components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerLeftRight;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerTopBottom;
        /// <summary>
        /// Run list in the top-left pane; its SelectedTestRun and NextTestRun drive every grid and
        /// chart refresh.
        /// </summary>
        private HistoryBrowserGrid ctrlTestRunHistory;
        private BarChartPlot barChartPlot;
        /// <summary>
        /// Per-cell measurement table, three frozen header rows followed by one row per battery
        /// reading.
        /// </summary>
        private BoundGrid grid1;
        /// <summary>
        /// Single-row summary grid placed above grid1; label cells sit in odd columns and value
        /// cells in even columns.
        /// </summary>
        private BoundGrid gridX;
        #endregion Data Members
        #region Constructor

        /// <summary>
        ///  Constructor
        /// </summary>
        public StaBatteryMeasHistoryBrowser()
        {
            // Must run first, because InitializeGrid, InitializePlot and the handler wiring below
            // all use controls created here.
            InitializeComponent();
            InitializeGrid();
            InitializePlot();

            splitContainerLeftRight.SplitterMoved += this.splitContainer_SplitterMoved;
            splitContainerTopBottom.SplitterMoved += this.splitContainer_SplitterMoved;
            // Run deletion is turned off whenever ProtSuite.IsElectricianProduct is true.
            ctrlTestRunHistory.CanDeleteRuns = !ProtSuite.IsElectricianProduct;
            ctrlTestRunHistory.IsCommentReadonly = false;
            ctrlTestRunHistory.SelectedTestRunChanged += ctrlTestRunHistory_SelectedTestRunChanged;
            // One chained assignment gives all four split panels the same flat AliceBlue brush,
            // replacing the gradients set by the designer.
            splitContainerTopBottom.Panel1.BackgroundColor =
                splitContainerTopBottom.Panel2.BackgroundColor =
                splitContainerLeftRight.Panel2.BackgroundColor =
                splitContainerLeftRight.Panel1.BackgroundColor = new BrushInfo(Color.AliceBlue);
            // Makes the whole measurement grid read-only, whereas the summary grid has its
            // read-only state set cell by cell in ResyncExtraGrid.
            grid1.ReadOnly = true;
            this.Dock = DockStyle.Fill;
        }

        #endregion Constructor
        #region Get/Set Properties

        /// <summary>
        /// Gets the Station Battery Info for all the tests
        /// </summary>
        private StationBatteryInfo SBInfo
        {
            // Battery-wide configuration (jar layout, what can be measured, strap type) shared by
            // every run of the test.
            get { return PSDispatcher.Relay.StationBattery; }
        }

        /// <summary>
        /// Gets the Station Battery Test for the currently selected tab
        /// </summary>
        private StationBatteryTest SBTest
        {
            // Direct cast of the base panel's current test, so it throws if the current test is of
            // any other type.
            get { return (StationBatteryTest)m_oTest; }
        }

        /// <summary>
        /// Gets the Station Battery Result for the currently selected tab
        /// </summary>
        private ResultInfoStationBattery SBResult
        {
            // Primary result of the first test point of the selected run; the lookup throws when
            // no run is selected or the run has no test points.
            get { return (ResultInfoStationBattery)ctrlTestRunHistory.SelectedTestRun.TestPointResults[0].PrimaryResult; }
        }
        #endregion Get/Set Properties
        #region Event Handler Code

        /// <summary>
        /// Called when the control is loaded.  
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Example: a height of 631 puts the splitter at 210, so the run list takes the top
            // third; a width of 1248 puts the side splitter at 832, leaving the chart the right
            // third.
            this.splitContainerTopBottom.SplitterDistance = this.splitContainerTopBottom.Height / 3;
            this.splitContainerLeftRight.SplitterDistance = this.splitContainerLeftRight.Width * 2 / 3;

            // Lines up both grids five pixels below the top of their panels; LayoutThisPanel later
            // re-positions grid1 underneath gridX.
            this.grid1.Top = this.ctrlTestRunHistory.Top = 5;
            // Paints the area around the grid cells in the panel's own background colour.
            this.grid1.Properties.BackgroundColor = this.BackColor;

        }//OnLoad()

        /// <summary>
        /// Called when the current user interface panel becomes active
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            // Gives keyboard focus to the run list before the grids are re-laid out.
            this.ctrlTestRunHistory.Focus();
            this.LayoutThisPanel();
        }

        /// <summary>
        /// Called to when control needs to layout its sub-controls
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            // Each layout pass re-centres the grids inside the lower-left pane.
            base.OnLayout(e);
            LayoutThisPanel();
        }//OnLayout()

        /// <summary>
        /// Called when the grid has been sized
        /// </summary>
        private void grid_SizeChanged(object sender, EventArgs e)
        {
            LayoutThisPanel();
        }// grid_SizeChanged()


        /// <summary>
        /// Called when splitter control is moved.
        /// </summary>
        private void splitContainer_SplitterMoved(Object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
        {
            // Used by both split containers, so a move of either splitter re-centres and re-fits
            // the grids.
            LayoutThisPanel();
        }

        /// <summary>
        /// Called when a new Test Run is selected (when the user double clicks on a given test run).
        /// </summary>
        /// <param name="oSelectedTestRun">The new selected test run</param>
        private void ctrlTestRunHistory_SelectedTestRunChanged(TestRun oSelectedTestRun)
        {
            // A null selection is ignored, which leaves the grids and chart showing the previous
            // run.
            if (oSelectedTestRun != null)
            {
                this.SelectNewTestRun(oSelectedTestRun);
            }
        }//ctrlTestRunHistory_SelectedTestRunChanged()
        #endregion Event Handler Code
        #region PSLeafPanelBase Overrides

        /// <summary>
        /// Resync panel to data model
        /// </summary>
        protected override void ResyncToModel()
        {
            // m_bInResync is true while SetModel below runs, so a nested call made during that
            // step returns immediately.
            if (this.m_bInResync)
                return;

            // The previous test is kept so the splitter is reset only when the panel moves to a
            // different test.
            TestBase oPreviousTest = this.m_oTest;
            // When the dispatcher has no current test, the method stops here, before the guard
            // flag is set.
            this.m_oTest = this.PSDispatcher.Test;
            if (this.m_oTest == null)
                return;

            // From here until the flag is cleared, any re-entrant call to this method returns at
            // once.
            this.m_bInResync = true;

            // Requires the current test to be a HistorizedTestBase; any other test type makes the
            // cast throw.
            this.ctrlTestRunHistory.SetModel((HistorizedTestBase)this.m_oTest);

            // set layout to approx 1/3 for grid and 2/3 for plot, unless we're 
            // simply switching test suite
            if (oPreviousTest != this.m_oTest)
            {
                // Example: a pane height of 631 gives a splitter distance of 210, one third for
                // the run list.
                this.splitContainerTopBottom.SplitterDistance = splitContainerTopBottom.Height / 3;
            }
            // The guard is cleared before the run is selected, so resyncs caused by
            // SelectNewTestRun are not blocked.
            this.m_bInResync = false;

            // ResyncToModel() (which triggers ResyncGridsToModel()) should set 
            // ctrlTestRunHistory.SelectedTestRun to the most recent test run
            // we want to be sure this matches the overall Selected Test Run
            this.ctrlTestRunHistory.SelectedTestRun =
                this.F6Dispatcher.SelectedTestRun;
            
            // Refills both grids and the chart for whatever run the run list now holds, including
            // after the assignment above has changed it.
            this.SelectNewTestRun(this.ctrlTestRunHistory.SelectedTestRun);

            // Title number is the 1-based position of this test in the plan, e.g. the test at
            // index 2 is titled 3, next to its localized type name.
            ProtectionSuiteTestPlan oTestPlan = this.PSDispatcher.TestPlan;
            ctrlTestRunHistory.SetTitle(
                1 + oTestPlan.Tests.IndexOf(this.m_oTest),
                ProtectionSuiteTestPlan.GetLocalizedTestType(this.m_oTest));
        
            // Re-centres the grids after they have been refilled for the new run.
            this.LayoutThisPanel();

            // Missing test results, navigate to detail tab automatically
            if (this.m_oTest.HasAnyResults == false)
            {
                // A test without results has nothing to browse, so the Details tab is brought
                // forward and the Results tab is disabled.
                this.Dispatcher.MainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                this.Dispatcher.MainForm.SetOuterTabEnabled(EPSMainTabs.Results, false);
            }

            // enable Resume Previous Data Entry button if needed
            Control[] hintControls = ((OuterTabPanelBase)this.Dispatcher.MainForm.FindOuterTabPanelBySelector(EPSMainTabs.Results)).HintControls;
            // Takes the last hint control of the Results tab to be the button named above and
            // enables it from CanEnableResumePreviousDataEntryButton.
            hintControls[hintControls.Length - 1].Enabled = this.CanEnableResumePreviousDataEntryButton((HistorizedTestBase)this.m_oTest, true);

        }//ResyncToModel()

        /// <summary>
        /// Finish resync child controls
        /// </summary>
        protected override void ResyncChildControlsCompleted()
        {
            // After the child controls are resynced, the grids are re-laid out and the run list is
            // repainted.
            this.LayoutThisPanel();
            ctrlTestRunHistory.Refresh();
        }// ResyncChildControlsCompleted()

        /// <summary>
        /// Resync specified grid
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, Boolean bPreserveColumnWidths)
        {
            // A test without results leaves both grids as they were, with no clearing.
            if (this.m_oTest.HasAnyResults == false)
                return;

            // grid1 gets the per-cell table; every other grid passed in, which in this panel is
            // gridX, gets the summary row.
            if (oGrid == this.grid1)
                ResyncMeasurementsGrid();
            else
                ResyncExtraGrid();
        }//ResyncGridToModel()

        /// <summary>
        /// Fills the summary grid (instrument serial number, float voltage, average conductance,
        /// temperature, external resistances and the baseline exclusion flag) from the selected result.
        /// </summary>
        private void ResyncExtraGrid()
        {
            // No results:  empty out the grid
            if (this.SBResult == null)
            {
                // Clears the serial number (2), float voltage (4), average conductance (6) and
                // temperature (8) cells, then the two external resistance cells and the exclusion
                // checkbox.
                this.gridX.SetCellValue(NUM, 2, string.Empty);
                this.gridX.SetCellValue(NUM, 4, string.Empty); 
                this.gridX.SetCellValue(NUM, 6, string.Empty);
                this.gridX.SetCellValue(NUM, 8, string.Empty);
                this.gridX.SetCellValue(NUM, STB, string.Empty); 
                this.gridX.SetCellValue(NUM, S2A, string.Empty);
                this.gridX.SetCellValue(NUM, LST, false);
                return; // nothing more to do
            }

            // Value cells sit just right of their labels: serial number in 2, float voltage in 4,
            // conductance in 6, temperature in 8.
            this.gridX.SetCellValue(NUM, 2, this.SBResult.ConductivityInstrumentSerialNumber);
            // The optional third decimal shows only when it is non-zero, e.g. 2.5 is shown as
            // "2.50" and 2.125 as "2.125".
            this.gridX.SetCellValue(NUM, 4, this.SBResult.DCFloat_volts, "0.00#");
            // Four-digit zero-padded whole number, e.g. an average of 85 mhos is shown as "0085".
            this.gridX.SetCellValue(NUM, 6, this.SBResult.GetAvgTCompConductance_Mhos(), "0000");

            // Only the unit suffix changes with the preference, e.g. "0.0°F", which shows 70.16 as
            // "70.2°F"; the number itself comes from the binding below.
            string sTempFmtStr = String.Format(@"0.0{0}",
                ProtSuite.SessionF6Preferences.UnitsTemperature == EDisplayUnitsTemperature.Fahrenheit ?
                "°F" : "°C");
            // Binds the result's Temperature_celsius member, stored in Celsius, so the cell shows
            // it converted to the user's preferred temperature unit.
            this.gridX.SetTemperatureBinding(NUM, 8, this, null,
                this.SBResult, "Temperature_celsius",
                EDisplayUnitsTemperature.Celsius,
                ProtSuite.SessionF6Preferences.UnitsTemperature, sTempFmtStr);

            // Make everything readonly for the details section
            this.gridX.SetCellReadOnly(GridRangeInfo.Cells(NUM, 1, NUM, 9), true);

            // External resistances go into columns 10 and 12, the value cells after the "Extern
            // Res 1" and "Extern Res 2" labels, with one decimal place.
            this.gridX.SetCellValue(NUM, STB, this.SBResult.ExternResistance1_microOhms, "0.0");
            this.gridX.SetCellValue(NUM, S2A, this.SBResult.ExternResistance2_microOhms, "0.0");
            // Two-way checkbox binding on the result's ExcludeFromBaseline flag in column 14, with
            // this panel passed as the second argument.
            this.gridX.SetCheckBoxBinding(NUM, LST, this, null,
                this.SBResult, "ExcludeFromBaseline");
            // Only the BELRAVEL electrician product is barred from changing the ExcludeFromBaseline
            // flag.
            this.gridX.SetCellReadOnly( NUM, LST, ProtSuite.IsBelravelElectricianProduct);

        }//ResyncExtraGrid()

        /// <summary>
        /// Recalculate/rebind the BoundGrid to model
        /// </summary>
        private void ResyncMeasurementsGrid()
        {
            // The result is read once; the rows below all come from this one object.
            ResultInfoStationBattery oResult = SBResult;
            
            // calculate all of this test's and the next test's baseline values
            SBTest.RecalcBaselines(SBInfo, this.ctrlTestRunHistory.SelectedTestRun, ctrlTestRunHistory.NextTestRun);

            // get values straight from formulas
            this.grid1.RowCount = s_ixRow1stItem - 1;
            // Three header rows plus one row per reading, e.g. 60 readings give RowCount 63 with
            // data in rows 4 to 63.
            this.grid1.RowCount += oResult.Results.Count;

            // adjust base styles for cells that have user-selectable units
            grid1.SetBaseStyle(EGridBaseStyle.NormalCell, GridRangeInfo.Cells(s_ixRow1stItem, 4,  grid1.RowCount, 4));
            // Resets the base style of the whole data range of these columns, so grey styling set
            // for an earlier run does not carry over to this one.
            grid1.SetBaseStyle(EGridBaseStyle.NormalCell,GridRangeInfo.Cells(s_ixRow1stItem, 6, grid1.RowCount,6));
            grid1.SetBaseStyle(EGridBaseStyle.NormalCell,GridRangeInfo.Cells(s_ixRow1stItem, COR, grid1.RowCount, COR));
            // Sets the strap headers and hides the second-strap columns before any row is filled.
            AdjustForDualStraps();

            // If the grid cannot measure spec gravity, there are no measurements
            for (int ixCol = 2; ixCol <= 4; ixCol++)
            {
                // Columns 2 to 4 (gravity reading, temperature-compensated value, added water) are
                // shown only when the battery can have its specific gravity measured.
                grid1.HideCols[ixCol] = !SBInfo.CanMeasureSpecificGravity;
            }
            for (int ixCol = 7; ixCol <= 9; ixCol++)
            {
                // Columns 7 to 9 (baseline, actual and temperature-compensated conductance) are
                // shown only when cell conductance can be measured.
                grid1.HideCols[ixCol] = !SBInfo.CanMeasureCellConductance;
            }
            for (int ixCol = STB; ixCol <= S1A; ixCol++) // hide unnecessary columns if NiCd
            {
                // Columns 10 and 11 (strap baseline and first strap reading) are hidden for NiCd
                // batteries.
                grid1.HideCols[ixCol] = SBInfo.IsNiCd;
            }

            // One grid row per reading, in result order.
            for (int ixResult = 0; ixResult < oResult.Results.Count; ixResult++)
            {
                // Example: the first reading (ixResult 0) goes to row 4 and is numbered 1 in the #
                // column.
                Int32 ixRow = ixResult + s_ixRow1stItem;
                BatteryResult r = oResult.Results[ixResult];

                // insert row-specific data
                grid1.SetCellValue(ixRow, NUM, ixResult + 1);

                // Gravity cells are filled only when their columns are visible; otherwise they
                // stay as they were.
                if (SBInfo.CanMeasureSpecificGravity)
                {
                    // Gravity is stored times 1000 and shown as four digits, e.g. 1215; a missing
                    // reading shows blank.
                    grid1.SetCellValue(ixRow, SPG, DoubleCellValue(r.SpecificGravity_x1000), "0000");
                    grid1.SetCellValue(ixRow, TCM, DoubleCellValue(r.CorrectedSpecificGravity), "0.000");
                    grid1.SetCheckBoxBinding(ixRow, LOW, this, null,
                        r, "IsLowWater");
                }

                // Marks the last reading position of a jar; the jar-level data and the swap-jar
                // cell are filled on that row.
                bool bInLastJar = SBInfo.IsLastMeasurementInJar(ixResult);
                // If voltages can be measured only once per jar, every row except a jar's last has
                // no voltage data.
                bool bEmptyVoltageData = !bInLastJar && !SBInfo.CanMeasureCellVoltagesInJar;
                // Same rule for strap readings: without per-cell strap measurement only a jar's
                // last row carries them.
                bool bEmptyStrapData = !bInLastJar && !SBInfo.CanMeasureStrapsInJar;

                // skip over other fields if necessary
                if (!bEmptyVoltageData)
                {
                    // Voltage with two decimals, e.g. 2.156 is shown as "2.16".
                    grid1.SetCellValue(ixRow, VLT, DoubleCellValue(r.Voltage), "0.00");
                    // Binds the jumpered-out flag of this reading to the Jump checkbox.
                    grid1.SetCheckBoxBinding(ixRow, JMP, this, null,
                        r, "IsJumperedOut");
                }
                else
                {
                    // Greys out Volts and Jump (columns 5 to 6) on rows that have no voltage data.
                    grid1.SetBaseStyle(EGridBaseStyle.GreyCell, GridRangeInfo.Cells(ixRow, VLT, ixRow, JMP));
                }

                // Conductance cells are touched only when their columns are visible.
                if (SBInfo.CanMeasureCellConductance)
                {
                    // Conductance cells follow the voltage rule, so they are filled or greyed on
                    // the same rows.
                    if (!bEmptyVoltageData)
                    {
                        // double.MinValue shows as blank; any other value is rounded to a whole
                        // number, e.g. 1234.6 is shown as "1235".
                        grid1.SetCellValue(ixRow, CLB, r.BaselineInternalConductance_Mhos == double.MinValue ?
                            string.Empty : ((object)r.BaselineInternalConductance_Mhos), "####");
                        grid1.SetCellValue(ixRow, CLA, r.InternalConductance_Mhos == double.MinValue ?
                            string.Empty : ((object)r.InternalConductance_Mhos), "####");
                        // The conductance column takes the temperature-corrected internal
                        // resistance, converted from microohms to mhos.
                        double dMhosTempCorr =
                            ResistanceUnitsConverter.MicroOhmsToMhos(r.CorrectedInternalResistance_microOhms);
                        // A corrected value of double.MinValue is still converted before being
                        // shown, so it does not come out as a blank cell.
                        grid1.SetCellValue(ixRow, TCC, DoubleCellValue(dMhosTempCorr), "####");
                    }
                    else
                    {
                        // Greys columns 7 to 9 on rows with no voltage data.
                        grid1.SetBaseStyle(EGridBaseStyle.GreyCell, GridRangeInfo.Cells(ixRow, CLB, ixRow, TCC));
                    }
                }

                // Strap cells are filled on rows that carry strap data and greyed on the others.
                if (!bEmptyStrapData)
                {
                    // The baseline is a single value per result, so every row with strap data
                    // repeats it; "###.#" drops a leading zero, e.g. 0.5 is shown as ".5" and
                    // 45.27 as "45.3".
                    grid1.SetCellValue(ixRow, STB, DoubleCellValue(oResult.BaselineStrapRes_microOhms), "###.#");
                    // First and second strap readings for this reading, same one-decimal format.
                    grid1.SetCellValue(ixRow, S1A, DoubleCellValue(r.StrapResistance1_microOhms), "###.#");
                    grid1.SetCellValue(ixRow, S2A, DoubleCellValue(r.StrapResistance2_microOhms), "###.#");
                }
                else
                {
                    // Greys the baseline and first strap cells, columns 10 and 11, on rows without
                    // strap data.
                    grid1.SetBaseStyle(EGridBaseStyle.GreyCell, GridRangeInfo.Cells(ixRow, STB, ixRow, S1A));
                }

                // The corroded and long-strap checkboxes are bound on every row, including rows
                // greyed above.
                grid1.SetCheckBoxBinding(ixRow, COR, this, null, r, "IsCorroded");
                // Long Strap column binds the reading's IsSpecialStrap flag.
                grid1.SetCheckBoxBinding(ixRow, LST, this, null, r, "IsSpecialStrap");

                // Highlight any significant changes in the row
                BatteryColorizeRow(grid1, ixRow, 
                    VLT, TCM, TCC, S1A, 
                    r, oResult, SBInfo, SBTest, 
                    bEmptyVoltageData, bEmptyStrapData);

                // Insert the swap jar button where needed (based on CanMeasureStrapsInJar, i.e.
                // we're at the 3rd location for a given jar)
                if (bInLastJar)
                {
                    // compute jar # for the current battery
                    Int32 ixJar = SBInfo.JarNumber(ixResult);
                    // Insert the placeholder and border for swap jar indicator
                    grid1.SetBaseStyle(ixRow, SWJ, EGridBaseStyle.NormalCell);

                    // Looks for the latest replacement of this jar between the result's in-service
                    // date and the time stamp of the next run.
                    JarReplacement jarReplacement = SBInfo.LastJarReplacement(ixJar, 
                        oResult.InServiceDate, ctrlTestRunHistory.NextTestRunTimeStamp);

                    // The Swap Jar cell is true when a replacement was found in that window.
                    grid1.SetCellValue(ixRow, SWJ, jarReplacement!=null);
                    // The tooltip is built over the same jar and time window as the lookup above.
                    SetJarReplacementToolTip(grid1, ixRow, SWJ, SBInfo, ixJar,
                        oResult.InServiceDate, ctrlTestRunHistory.NextTestRunTimeStamp);
                    // A bottom border from column 1 to Swap Jar closes off each jar's group of
                    // rows.
                    grid1.SetBorders(GridRangeInfo.Cells(ixRow, 1, ixRow, SWJ),
                        EBorderPosition.Bottom, StyledGrid.s_oSubsection);
                }
                else // hide empty column for non-placeholders
                {
                    // Rows that are not a jar's last row get a grey, empty Swap Jar cell.
                    grid1.SetBaseStyle(EGridBaseStyle.GreyCell, GridRangeInfo.Cells(ixRow, SWJ, ixRow, SWJ));
                }
            }
        }//ResyncMeasurementsGrid()
        /// <summary>
        /// When a cell changes, update the model, and trigger the full
        /// Baseline Conductivity recalculation (NotifyModelChanged()
        /// would only relayout the current page)
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, Int32 ixRow, Int32 ixColumn,
            Object oDataSource, String sDataMember, Object oTag,
            Object oNewValue, Object oOldValue)
        {
            // Only the drop path asks for the other history browsers to be re-laid out.
            bool bLayoutHistoryBrowsers = false;
            // Only a change whose data member is DROP_RESULT removes a run; any other edit goes
            // straight to the notification below.
            if (sDataMember == DROP_RESULT)
            {
                // Need to drop test condition also
                HistorizedTestBase oTest = (HistorizedTestBase)m_oTest;
                // For a drop, the tag carries the run to remove.
                TestRun oTestRun = (TestRun)oTag;
                // The run is removed from the test's history first, then its stored test
                // conditions are removed through the relay's IO helper.
                oTest.TestRuns.Remove(oTestRun);
                oTest.Relay.IOHelper.RemoveTestConditions(oTest, oTestRun);
                bLayoutHistoryBrowsers = true;
            }
            // Called for every change, so the base panel propagates edits as well as removals.
            NotifyModelChanged(bLayoutHistoryBrowsers);
        }

        #endregion PSLeafPanelBase Overrides

        #region PS Class Specific
        /// <summary>
        /// A reading for a grid cell: double.MinValue marks a missing reading, shown blank.
        /// </summary>
        private static object DoubleCellValue(double dValue)
        {
            // Boxes the value so a grid cell gets either an empty string or the double itself.
            return dValue == double.MinValue ? (object)string.Empty : dValue;
        }


        /// <summary>
        /// Do all the Syncfusion grid initialization that makes this
        /// grid look differently than the others
        /// </summary>
        private void InitializeGrid()
        {
            // BeginUpdate and EndUpdate wrap the changes so the grid redraws once.
            this.grid1.BeginUpdate();
            // Hides row 0 and column 0 so visible content starts at row 1 and column 1, matching
            // the column constants.
            this.grid1.HideCols[0] = this.grid1.HideRows[0] = true;
            // Freezes the banner and the two column-header rows (rows 1 to 3) so they stay in view
            // while the data scrolls.
            this.grid1.Rows.FrozenCount = s_ixRow1stItem - 1;
            // Overrides the designer's setting of false for this grid only.
            this.grid1.UseNewLayoutApproach = true;
            this.grid1.EndUpdate();

            this.gridX.BeginUpdate();
            this.gridX.Cols.Hidden[0] = this.gridX.Rows.Hidden[0] = true;
            // Overrides the designer's setting of false so the summary grid is sized exactly to
            // its cells.
            this.gridX.ForceGridToExactSize = true;
            this.gridX.EndUpdate();

        }//InitializeGrid()

        /// <summary>
        /// Do all initialization of the trend plot, which
        /// only needs to be done once in the constructor
        /// </summary>
        private void InitializePlot()
        {
            // Needs the main form from the dispatcher, so it runs in the constructor right after
            // the controls exist.
            barChartPlot.InitializeSignalControl(Dispatcher.MainForm);
            // Rotates the plot by 90 degrees, which is why the cell axis and value axes use fixed
            // text rotations in their setup methods.
            barChartPlot.PlotControl.Rotation = RotationQuad.X090;
            // Docks the first legend on the right, anchored inside at the bottom right and centred
            // when auto-sized.
            barChartPlot.PlotControl.Legends[0].DockStyle = PlotDockStyleAll.DockRight;
            barChartPlot.PlotControl.Legends[0].DockSide = AlignmentQuadSide.InsideBottomRight;
            barChartPlot.PlotControl.Legends[0].DockAutoSizeAlignment = PlotDockAutoSizeAlignment.Center;
        }//InitializePlot()

        /// <summary>
        /// Select a new test run
        /// </summary>
        /// <param name="oTestRun">Selected test run</param>
        private void SelectNewTestRun(TestRun oTestRun)
        {
            // The dispatcher is told first, since the run list and grids read the selected run
            // afterwards.
            this.F6Dispatcher.SetTestRun(oTestRun, false);
            // The run list is resynced and repainted so its highlight matches the new run.
            ctrlTestRunHistory.Resync();
            this.ctrlTestRunHistory.Refresh();

            // Both grids are rebuilt with column widths not preserved; the measurement grid goes
            // first.
            this.ResyncSingleGridToModel(this.grid1, false);
            this.ResyncSingleGridToModel(this.gridX, false);

            try
            {
                // Only the chart is guarded, so a failure there leaves the refilled grids in
                // place.
                this.BuildPlot();
            }
            catch (Exception ex)
            {
                // Shows the inner exception's message when there is one, otherwise the exception's
                // own.
                MessageBox.Show((ex.InnerException ?? ex).Message);
            }
        }//SelectNewTestRun()

        /// <summary>
        /// Layout changes to account for dual-strap celss
        /// </summary>
        private void AdjustForDualStraps()
        {
            // One chained assignment hides the second-strap column of grid1 and columns 11 and 12
            // of the summary grid unless the battery has double straps.
            this.grid1.HideCols[S2A] = 
            this.gridX.HideCols[S1A] = this.gridX.HideCols[S2A] =
                this.SBInfo == null ? true : !this.SBInfo.HasDoubleStraps;

            // change "Strap Resistance" label if dual straps in addition to CLWR and Actual labels
            String sStrapLabel = (this.SBInfo.HasDoubleStraps ? "Strap Resistance\n" : "Strap Res.\n") + "μΩ";
            // Header row 2 has the longer label for double straps and the abbreviation otherwise,
            // each followed by a line with the micro-ohm unit.
            grid1.SetCellValue(2, STB, sStrapLabel);
            // Row 3 sub-headers: "Strap1 Actual" and "Strap2 Actual" for double straps, plain
            // "Actual" otherwise.
            grid1.SetCellValue(3, S1A,
                this.SBInfo.HasDoubleStraps ? "Strap1 Actual" : "Actual");
            grid1.SetCellValue(3, S2A,
                this.SBInfo.HasDoubleStraps ? "Strap2 Actual" : "Actual");

        }//AdjustForDualStraps()

        /// <summary>
        /// Rebuild the trend plot
        /// </summary>
        private void BuildPlot()
        {
            // Tests without results leave the chart as it was, not even clearing it.
            if (!this.m_oTest.HasAnyResults)
            {
                return;
            }

            String sPlotRegion = "BarChartPlotRegion";

            // Fixed colours per quantity from the shared palette, so a trace keeps its colour
            // whichever other traces are present.
            Color colVoltageTrace = BarChartPlot.CUSTOM_BAR_COLORS[0];
            Color colStrapResTrace = BarChartPlot.CUSTOM_BAR_COLORS[1];
            Color colCellCondTrace = BarChartPlot.CUSTOM_BAR_COLORS[2];
            Color colSpecGravTrace = BarChartPlot.CUSTOM_BAR_COLORS[3];
            // Side for each value axis in the order axes are added: false docks bottom-right, true
            // top-left, e.g. voltage plus strap gives voltage bottom-right and strap top-left.
            bool[] bCellTraceAxisOppositeSide = new[] { false, true, true, false, true, false };

            // Removes the previous run's traces before the new ones are added.
            barChartPlot.Clear();
            // Tracks the longest trace, used as the number of cells on the shared axis.
            int ixPlotOffset = 0;
            double dBarOffset = 0.0;

            BarChartPlot.TraceInfo oVoltageTrace = BuildVoltageTrace(sPlotRegion, dBarOffset);
            if (oVoltageTrace != null) 
            { 
                // Each trace that is present shifts the next one 0.2 to the right, e.g. voltage at
                // 1.0, strap at 1.2 and conductivity at 1.4 for cell 1.
                dBarOffset += .2;
                ixPlotOffset = Math.Max(ixPlotOffset, oVoltageTrace.YValues.Length);
            }

            BarChartPlot.TraceInfo oStrapResistanceTrace = BuildStrapTrace(sPlotRegion, dBarOffset);
            if (oStrapResistanceTrace != null) 
            { 
                dBarOffset += .2;
                ixPlotOffset = Math.Max(ixPlotOffset, oStrapResistanceTrace.YValues.Length);
            }

            // The conductivity trace gets the offset built up from the traces before it; no trace
            // follows it, so the offset is not advanced here.
            BarChartPlot.TraceInfo oCellConductivityTrace = BuildCellConductivityTrace(sPlotRegion, dBarOffset);
            if (oCellConductivityTrace != null) 
            { 
                ixPlotOffset = Math.Max(ixPlotOffset, oCellConductivityTrace.YValues.Length);
            }

            barChartPlot.PretriggerCount = -1;

            // cell axis is always the same -- on the bottom
            XAxisInfo oCellAxis = SetupCellAxis(ixPlotOffset);

            // up to 3 more value axes could be supported
            Int32 ixPlotAxis = 0;
            // A null trace means that quantity had no readings, so it gets neither an axis nor a
            // channel.
            if (oVoltageTrace != null)
            {
                // Each present trace takes the next side from the array, so the sides depend on
                // which earlier traces exist.
                PlotYAxis oVoltageAxis = SetupVoltageAxis(oVoltageTrace, bCellTraceAxisOppositeSide[ixPlotAxis]);
                PlotChannelBase oVoltageChannel = ConfigurePlotChannel(
                    new PlotChannelBar(), oCellAxis.XAxis, oVoltageAxis);
                // Layer overrides the 75 set by ConfigurePlotChannel.
                oVoltageChannel.Layer = 100;

                oVoltageTrace.UseCustomColor = true;
                oVoltageTrace.CustomColor = colVoltageTrace;

                // AddTrace pairs the trace data with its channel; nothing is drawn until
                // RebuildPlot.
                barChartPlot.AddTrace(oVoltageTrace, oVoltageChannel);
                ixPlotAxis++;
            }

            if (oStrapResistanceTrace != null)
            {
                // Takes side index 1 when voltage is present and index 0 otherwise.
                PlotYAxis oStrapResistanceAxis = SetupStrapResistanceAxis(oStrapResistanceTrace, bCellTraceAxisOppositeSide[ixPlotAxis]);
                PlotChannelBase oStrapResistanceChannel = ConfigurePlotChannel(
                    new PlotChannelBar(), oCellAxis.XAxis, oStrapResistanceAxis);
                // Strap channel stays on layer 75, below voltage (100) and conductivity (90).
                oStrapResistanceChannel.Layer = 75;

                oStrapResistanceTrace.UseCustomColor = true;
                oStrapResistanceTrace.CustomColor = colStrapResTrace;

                barChartPlot.AddTrace(oStrapResistanceTrace, oStrapResistanceChannel);
                ixPlotAxis++;
            }
            if (oCellConductivityTrace != null)
            {
                // Side index is 0, 1 or 2 depending on how many traces came before.
                PlotYAxis oCellConductivityAxis = SetupCellConductivityAxis(oCellConductivityTrace, bCellTraceAxisOppositeSide[ixPlotAxis]);
                PlotChannelBase oCellConductivityChannel = ConfigurePlotChannel(
                    new PlotChannelBar(), oCellAxis.XAxis, oCellConductivityAxis);
                // Conductivity channel sits at layer 90.
                oCellConductivityChannel.Layer = 90;

                oCellConductivityTrace.UseCustomColor = true;
                oCellConductivityTrace.CustomColor = colCellCondTrace;

                barChartPlot.AddTrace(oCellConductivityTrace, oCellConductivityChannel);
                ixPlotAxis++;
            }

            // Draws the plot once every trace, axis and channel has been set.
            barChartPlot.RebuildPlot();
        }//BuildPlot()

        /// <summary>
        /// Set the Cell axis for the bar chart plot
        /// </summary>
        /// <returns>Axis info</returns>
        private XAxisInfo SetupCellAxis(int iCells)
        {
            // Creates the shared horizontal axis that every bar channel is bound to.
            XAxisInfo oXAxisInfo = barChartPlot.ConfigureXAxis("Cell Number");
            PlotXAxis oXAxis = oXAxisInfo.XAxis;

            // Set axis title text
            oXAxis.Title.Font = new Font(oXAxis.Title.Font.FontFamily, 10f);
            // Title font kept in its family but set to 10 points.
            oXAxis.Title.MarginOuter = 0.1;
            oXAxis.Title.MarginSpacing = -1;
            oXAxis.Title.TextRotation = PlotAutoRotation.Fixed0;
    
            //Y axis tick axis text length
            oXAxis.ScaleDisplay.Margin = 3;
            // Tick labels are rotated 90 degrees and far-aligned to suit the rotated plot.
            oXAxis.ScaleDisplay.TextRotation = TextRotation.Fixed90;
            oXAxis.ScaleDisplay.TextAlignment = System.Drawing.StringAlignment.Far;

            // Half-cell margins centre the bars on whole cell numbers, e.g. 24 cells give a range
            // of 0.5 to 24.5, and the bar at 24.4 still fits.
            oXAxisInfo.MinX = 0.5;
            oXAxisInfo.MaxX = iCells + 0.5;
            if (oXAxisInfo.MaxX == 0)
                oXAxisInfo.MaxX = 100;
            return oXAxisInfo;

        }//SetupCellAxis()

        /// <summary>
        /// Set the Voltage axis for the bar chart plot
        /// </summary>
        /// <returns>Y axis</returns>
        private PlotYAxis SetupVoltageAxis(BarChartPlot.TraceInfo oVoltageTrace, bool bAxisOnTop)
        {
            // Axis is looked up or created by region and trace name.
            PlotYAxis oYAxis = barChartPlot.ConfigureYAxis(oVoltageTrace.RegionName, oVoltageTrace.TraceName);
            
            // axis scaling
            oYAxis.Min = GetMinFromArray(oVoltageTrace.YValues);
            // Scaled from the data itself, e.g. Y values {0, 2.10, 2.20} give Min 0 and Span 2.2;
            // a missing reading plotted as 0 pulls Min down to 0, and equal values give a Span of
            // 0.
            oYAxis.Span = GetMaxFromArray(oVoltageTrace.YValues) - oYAxis.Min;

            // Users cannot edit, focus or open a context menu on the axis.
            oYAxis.UserCanEdit = false;
            oYAxis.CanFocus = false;
            oYAxis.ContextMenuEnabled = false;

            //Y axis tick axis text length
            oYAxis.ScaleDisplay.Margin = 3;
            oYAxis.ScaleDisplay.TextRotation = TextRotation.Fixed90;
            // Voltage tick labels always show two decimals.
            oYAxis.TextFormatting.Precision = 2;
            oYAxis.TextFormatting.PrecisionStyle = PrecisionStyle.Fixed;

            // Set axis title text
            oYAxis.Title.Text = oVoltageTrace.TraceName;
            oYAxis.Title.MarginSpacing = -1.5;
            oYAxis.Title.MarginOuter = 1;
            oYAxis.Title.TextLayout.AlignmentHorizontal.Style = StringAlignment.Center;
            oYAxis.Title.TextRotation = PlotAutoRotation.Rotated90;
            // true docks the axis outside top-left, false outside bottom-right.
            oYAxis.DockSide = bAxisOnTop ?
                AlignmentQuadSide.OutsideTopLeft : AlignmentQuadSide.OutsideBottomRight;
            oYAxis.DockForceStacking = false;
            //^^^ Cell axis positions should be pretty flexible

           
            return oYAxis;
        }//SetupVoltageAxis()

        /// <summary>
        /// Set the Strap axis for the bar chart plot
        /// </summary>
        /// <returns>Y axis</returns>
        private PlotYAxis SetupStrapResistanceAxis(BarChartPlot.TraceInfo oStrapTrace, bool bAxisOnTop)
        {
            // Same scaling rule as the voltage axis: Min is the smallest bar and Span reaches the
            // largest.
            PlotYAxis oYAxis = barChartPlot.ConfigureYAxis(oStrapTrace.RegionName, oStrapTrace.TraceName);

            // axis scaling
            oYAxis.Min = GetMinFromArray(oStrapTrace.YValues);
            oYAxis.Span = GetMaxFromArray(oStrapTrace.YValues) - oYAxis.Min;

            oYAxis.UserCanEdit = false;
            oYAxis.CanFocus = false;
            oYAxis.ContextMenuEnabled = false;

            //Y axis tick axis text length
            oYAxis.ScaleDisplay.TextRotation = TextRotation.Fixed90;
            // Short major ticks and whole-number labels for micro-ohm values.
            oYAxis.ScaleDisplay.TickMajor.Length = 5;
            oYAxis.TextFormatting.Precision = 0;

            // Set axis title text
            oYAxis.Title.MarginSpacing = -1.5;
            oYAxis.Title.MarginOuter = 1;
            oYAxis.Title.Text = oStrapTrace.TraceName;
            oYAxis.Title.TextLayout.AlignmentHorizontal.Style = StringAlignment.Center;
            oYAxis.Title.TextRotation = PlotAutoRotation.Rotated90;
            oYAxis.DockSide = bAxisOnTop ?
                AlignmentQuadSide.OutsideTopLeft : AlignmentQuadSide.OutsideBottomRight;

            return oYAxis;
        }//SetupStrapResistanceAxis()

        private PlotYAxis SetupSpecificGravityAxis(BarChartPlot.TraceInfo oSpGravityTrace, bool bAxisOnTop)
        {
            PlotYAxis oYAxis = barChartPlot.ConfigureYAxis(oSpGravityTrace.RegionName, oSpGravityTrace.TraceName);

            // axis scaling
            oYAxis.Min = GetMinFromArray(oSpGravityTrace.YValues);
            oYAxis.Span = GetMaxFromArray(oSpGravityTrace.YValues) - oYAxis.Min;

            oYAxis.UserCanEdit = false;
            oYAxis.CanFocus = false;
            oYAxis.ContextMenuEnabled = false;

            //Y axis tick axis text length
            oYAxis.ScaleDisplay.Margin = 3;
            oYAxis.ScaleDisplay.TextRotation = TextRotation.Fixed90;
            oYAxis.ScaleDisplay.TickMajor.Length = 5;
            oYAxis.TextFormatting.Precision = 4;

            // Set axis title text
            oYAxis.Title.MarginSpacing = -1.5;
            oYAxis.Title.MarginOuter = 1;
            oYAxis.Title.Text = oSpGravityTrace.TraceName;
            oYAxis.Title.TextLayout.AlignmentHorizontal.Style = StringAlignment.Center;
            oYAxis.Title.TextRotation = PlotAutoRotation.Rotated90;
            oYAxis.DockSide = bAxisOnTop ?
                AlignmentQuadSide.OutsideTopLeft : AlignmentQuadSide.OutsideBottomRight;

            return oYAxis;
        }//SetupSpecificGravityAxis()

        /// <summary>
        /// Sets up the conductivity value axis: data-driven range, not editable, whole-number
        /// labels and a title rotated to match the plot.
        /// </summary>
        private PlotYAxis SetupCellConductivityAxis(BarChartPlot.TraceInfo oConductivityTrace, bool bAxisOnTop)
        {
            PlotYAxis oYAxis = barChartPlot.ConfigureYAxis(oConductivityTrace.RegionName, oConductivityTrace.TraceName);

            // axis scaling
            oYAxis.Min = GetMinFromArray(oConductivityTrace.YValues);
            // Span runs from the smallest to the largest conductance bar.
            oYAxis.Span = GetMaxFromArray(oConductivityTrace.YValues) - oYAxis.Min;

            oYAxis.UserCanEdit = false;
            oYAxis.CanFocus = false;
            oYAxis.ContextMenuEnabled = false;

            //Y axis tick axis text length
            oYAxis.ScaleDisplay.TextRotation = TextRotation.Fixed90;
            oYAxis.ScaleDisplay.TickMajor.Length = 5;
            oYAxis.TextFormatting.Precision = 0;

            // Set axis title text
            oYAxis.Title.MarginSpacing = -1.5;
            oYAxis.Title.MarginOuter = 1;
            oYAxis.Title.Text = oConductivityTrace.TraceName;
            oYAxis.Title.TextLayout.AlignmentHorizontal.Style = StringAlignment.Center;
            oYAxis.Title.TextRotation = PlotAutoRotation.Rotated90;
            oYAxis.DockSide = bAxisOnTop ? 
                AlignmentQuadSide.OutsideTopLeft : AlignmentQuadSide.OutsideBottomRight;
            
            return oYAxis;
        }//SetupCellConductivityAxis()

        /// <summary>
        /// Gets the minimum value from the specified array.
        /// </summary>
        /// <param name="dValues"></param>
        /// <returns></returns>
        private double GetMinFromArray(double[] dValues)
        {
            // Starts at double.MaxValue, so an empty array returns double.MaxValue.
            double dMin = double.MaxValue;
            foreach (double t in dValues)
            {
                dMin = Math.Min(t, dMin);
            }

            return dMin;
        }

        /// <summary>
        /// Gets the maximum value from the specified array.
        /// </summary>
        /// <param name="dValues"></param>
        /// <returns></returns>
        private double GetMaxFromArray(double[] dValues)
        {
            // Starts at double.MinValue, so an empty array returns double.MinValue.
            double dMax = double.MinValue;
            foreach (double t in dValues)
            {
                dMax = Math.Max(t, dMax);
            }
            return dMax;
        }

        /// <summary>
        /// Performs some common configuration for plot channels
        /// </summary>
        /// <param name="oPlotChannel"></param>
        /// <param name="oXAxis"></param>
        /// <param name="oYAxis"></param>
        private PlotChannelBase ConfigurePlotChannel(PlotChannelBase oPlotChannel, PlotXAxis oXAxis, PlotYAxis oYAxis)
        {
            // Channel names are made unique with PlotModel.UniqueID so several channels can share
            // one plot.
            oPlotChannel.Name = "Chan_" + PlotModel.UniqueID;
            // Binds the channel to the axes by name, using the Y axis name as the legend title as
            // well.
            oPlotChannel.XAxisName = oXAxis.Name;
            oPlotChannel.SendXAxisTrackingData = false;
            oPlotChannel.SendYAxisTrackingData = false;
            // Default layer; BuildPlot sets its own layer on each channel afterwards.
            oPlotChannel.Layer = 75;
            oPlotChannel.YAxisName = oYAxis.Name;
            oPlotChannel.TitleText = oYAxis.Name;
            oPlotChannel.VisibleInLegend = true;
            oPlotChannel.UserCanEdit = false;

            // Only line-trace channels get the preferred line thickness; the bar channels
            // BuildPlot passes in are left as they are.
            if (oPlotChannel is PlotChannelTrace)
            {
                ((PlotChannelTrace)oPlotChannel).Trace.Thickness = 
                    (double)PlotModel.PlotPreferences.PlotLineThickness;
            }

            // A click on a channel toggles whether it is shown.
            oPlotChannel.Click += oChannel_OnClick;

            return oPlotChannel;
        }// ConfigurePlotChannel()

        private void oChannel_OnClick(System.Object sender, System.EventArgs e)
        {
            PlotChannelBase oPlotChannel = (PlotChannelBase)sender;
            // Each click flips visibility, so a second click shows the channel again.
            oPlotChannel.Visible = !oPlotChannel.Visible;
        }

        #region Method : BuildVoltageTrace
        /// <summary>
        /// Gets the voltage trace to be added to the plot.
        /// </summary>
        /// <returns>The TraceInfo for this trace</returns>
        private BarChartPlot.TraceInfo BuildVoltageTrace(string sPlotRegion, double dOffset)
        {
            // Trace name is also used as the axis title and in the axis lookup.
            string sTraceName = "Voltage (V)";
            string sUnit = "(V)";

            // One bar per reading, in the same order as the grid rows.
            List<BatteryResult> allBatteryResults = SBResult.Results;
            bool bAnyVoltages = false;
            double[] dYVals = new double[allBatteryResults.Count];
            double[] dXVals = new double[allBatteryResults.Count];
            for (int i = 0; i < allBatteryResults.Count; i++)
            {
                // Example with offset 0.2: the first reading gets X = 1.2.
                dXVals[i] = i + 1 + dOffset;
                // A missing voltage becomes a zero-height bar, e.g. {MinValue, 2.15} gives {0,
                // 2.15}.
                dYVals[i] = (allBatteryResults[i].Voltage == double.MinValue) ? 0 : allBatteryResults[i].Voltage;
                if (dYVals[i] != 0)
                    bAnyVoltages = true;
            }
            // All-zero data, whether missing or actually zero, produces no trace, so BuildPlot
            // leaves the voltage axis out.
            if (!bAnyVoltages)
                return null;

            // Bundles the name, Y and X arrays, region and unit for BarChartPlot.
            return new BarChartPlot.TraceInfo(sTraceName, dYVals, dXVals, sPlotRegion, sUnit);
        }//BuildVoltageTrace()
        #endregion

        #region Method : BuildStrapTrace
        /// <summary>
        /// Gets the strap trace to be added to the plot.
        /// </summary>
        /// <returns>The TraceInfo for this trace</returns>
        private BarChartPlot.TraceInfo BuildStrapTrace(string sPlotRegion, double dOffset)
        {
            string sTraceName = "Strap Resistance (u-Ohms)";
            string sUnit = "(u-Ohms)";

            // A run with no test points gives no strap trace.
            if (this.ctrlTestRunHistory.SelectedTestRun.TestPointResults.Count == 0)
            {
                return null;
            }

            List<BatteryResult> allBatteryResults = SBResult.Results;
            bool bAnyStraps = false;
            double[] dYVals = new double[allBatteryResults.Count];
            double[] dXVals = new double[allBatteryResults.Count];
            for (int i = 0; i < allBatteryResults.Count; i++)
            {
                dXVals[i] = i + 1 + dOffset;
                // Only the first strap reading is charted; missing values become 0.
                dYVals[i] = (allBatteryResults[i].StrapResistance1_microOhms == double.MinValue) ? 0 : allBatteryResults[i].StrapResistance1_microOhms;
                if (dYVals[i] != 0)
                    bAnyStraps = true;
            }
            // No non-zero strap reading means no strap trace or axis.
            if (!bAnyStraps)
                return null;

            return new BarChartPlot.TraceInfo(sTraceName, dYVals, dXVals, sPlotRegion, sUnit);
        }//BuildStrapTrace()
        #endregion

        #region Method : BuildSpecificGravityTrace
        /// <summary>
        /// Gets the Specific Gravity trace to be added to the plot.
        /// </summary>
        /// <returns>The TraceInfo for this trace</returns>
        private BarChartPlot.TraceInfo BuildSpecificGravityTrace(string sPlotRegion, double dOffset)
        {
            const string sTraceName = "Specific Gravity";
            const string sUnit = "";

            if (this.ctrlTestRunHistory.SelectedTestRun.TestPointResults.Count == 0)
            {
                return null;
            }

            List<BatteryResult> allBatteryResults = SBResult.Results;
            bool bAnySgr = false;
            double[] dYVals = new double[allBatteryResults.Count];
            double[] dXVals = new double[allBatteryResults.Count];
            for (int i = 0; i < allBatteryResults.Count; i++)
            {
                dXVals[i] = i + 1 + dOffset;
                dYVals[i] = (allBatteryResults[i].SpecificGravity == double.MinValue) ? 0 : allBatteryResults[i].SpecificGravity;
                if (dYVals[i] != 0)
                    bAnySgr = true;
            }
            if (!bAnySgr)
                return null;

            return new BarChartPlot.TraceInfo(sTraceName, dYVals, dXVals, sPlotRegion, sUnit);
        }//BuildSpecificGravityTrace()
        #endregion

        #region Method : BuildCellConductivityTrace
        /// <summary>
        /// Gets the cell conductivity trace to be added to the plot.
        /// </summary>
        /// <returns>The TraceInfo for this trace</returns>
        private BarChartPlot.TraceInfo BuildCellConductivityTrace(string sPlotRegion, double dOffset)
        {
            string sTraceName = "Cell Conductivity";
            string sUnit = "(Mhos)";

            // A run with no test points gives no conductivity trace.
            if (this.ctrlTestRunHistory.SelectedTestRun.TestPointResults.Count == 0)
            {
                return null;
            }

            List<BatteryResult> allBatteryResults = SBResult.Results;
            bool bAny = false;
            double[] dYVals = new double[allBatteryResults.Count];
            double[] dXVals = new double[allBatteryResults.Count];
            for (int i = 0; i < allBatteryResults.Count; i++)
            {
                dXVals[i] = i + 1 + dOffset;
                // Plots measured internal conductance, with missing values at 0 and the same
                // all-zero rule as the other traces.
                dYVals[i] = (allBatteryResults[i].InternalConductance_Mhos == double.MinValue) ? 0 : allBatteryResults[i].InternalConductance_Mhos;
                if (dYVals[i] != 0)
                    bAny = true;
            }
            if (!bAny)
                return null;

            return new BarChartPlot.TraceInfo(sTraceName, dYVals, dXVals, sPlotRegion, sUnit);
        }//BuildCellConductivityTrace()
        #endregion
        /// <summary>
        /// Layout this panel
        /// </summary>
        /// <remarks>Called from OnLayout() and OnActivated()</remarks>
        protected virtual void LayoutThisPanel()
        {
            // Layout is suspended while the positions change, and resumed without forcing a layout
            // pass.
            this.SuspendLayout();
            // Centres each grid in the lower-left pane with at least a one-pixel margin, e.g. a
            // pane 1052 wide and a grid 590 wide give a Left of 231.
            this.grid1.Left = Math.Max(1, (this.splitContainerTopBottom.Panel2.ClientRectangle.Width - this.grid1.Width) / 2);
            this.gridX.Left = Math.Max(1, (this.splitContainerTopBottom.Panel2.ClientRectangle.Width -this.gridX.Width) / 2);
            // grid1 sits five pixels below gridX, whatever height the summary grid has.
            this.grid1.Top = 5 + gridX.Bottom;
            this.grid1.FitExactWithinSize(
                this.splitContainerTopBottom.Panel2.ClientRectangle.Width,
                this.splitContainerTopBottom.Panel2.ClientRectangle.Height - (this.grid1.Top + STB)); // allow space at bottom for scroll bar
            this.ResumeLayout(false);
        }//LayoutThisPanel()
        #endregion PS Class Specific
        #region Component Designer generated code
        /// <summary>
        /// Required by the Form Editor to provide designer support.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the component container; the base class always
            // runs afterwards.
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
        /// Builds the nested splitters: the outer one puts the inner splitter on the left and the
        /// bar chart on the right, and the inner one stacks the run list above a pane holding gridX
        /// and grid1, each set up with column widths, merged header cells and range styles.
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            splitContainerLeftRight = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            splitContainerTopBottom = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            ctrlTestRunHistory = new HistoryBrowserGrid();
            gridX = new BoundGrid();
            grid1 = new BoundGrid();
            barChartPlot = new BarChartPlot();
            ((System.ComponentModel.ISupportInitialize)(splitContainerLeftRight)).BeginInit();
            splitContainerLeftRight.Panel1.SuspendLayout();
            splitContainerLeftRight.Panel2.SuspendLayout();
            splitContainerLeftRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerTopBottom)).BeginInit();
            splitContainerTopBottom.Panel1.SuspendLayout();
            splitContainerTopBottom.Panel2.SuspendLayout();
            splitContainerTopBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grid1)).BeginInit();
            SuspendLayout();
            // 
            // splitContainerLeftRight
            // 
            splitContainerLeftRight.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            splitContainerLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerLeftRight.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 192, 128));
            splitContainerLeftRight.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
            splitContainerLeftRight.Location = new System.Drawing.Point(0, 0);
            splitContainerLeftRight.Name = "splitContainerLeftRight";
            // 
            // splitContainerLeftRight.Panel1
            // 
            splitContainerLeftRight.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            splitContainerLeftRight.Panel1.Controls.Add(splitContainerTopBottom);
            // 
            // splitContainerLeftRight.Panel2
            // 
            splitContainerLeftRight.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            splitContainerLeftRight.Panel2.Controls.Add(barChartPlot);
            splitContainerLeftRight.Size = new System.Drawing.Size(1248, 631);
            splitContainerLeftRight.SplitterDistance = 1052;
            splitContainerLeftRight.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2003;
            splitContainerLeftRight.TabIndex = 29;
            // 
            // splitContainerTopBottom
            // 
            splitContainerTopBottom.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            splitContainerTopBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerTopBottom.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 192, 128));
            splitContainerTopBottom.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
            splitContainerTopBottom.Location = new System.Drawing.Point(0, 0);
            splitContainerTopBottom.Name = "splitContainerTopBottom";
            splitContainerTopBottom.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerTopBottom.Panel1
            // 
            splitContainerTopBottom.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            splitContainerTopBottom.Panel1.Controls.Add(ctrlTestRunHistory);
            // 
            // splitContainerTopBottom.Panel2
            // 
            splitContainerTopBottom.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            splitContainerTopBottom.Panel2.Controls.Add(gridX);
            splitContainerTopBottom.Panel2.Controls.Add(grid1);
            splitContainerTopBottom.Size = new System.Drawing.Size(1052, 631);
            splitContainerTopBottom.SplitterDistance = 175;
            splitContainerTopBottom.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2003;
            splitContainerTopBottom.TabIndex = 27;
            // 
            // ctrlTestRunHistory
            // 
            ctrlTestRunHistory.BackColor = System.Drawing.Color.AliceBlue;
            ctrlTestRunHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            ctrlTestRunHistory.Location = new System.Drawing.Point(0, 0);
            ctrlTestRunHistory.Name = "ctrlTestRunHistory";
            ctrlTestRunHistory.Size = new System.Drawing.Size(1052, 175);
            ctrlTestRunHistory.TabIndex = 0;
            // 
            // gridX
            // 
            this.gridX.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridX.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
            this.gridX.ColCount = 14;
            this.gridX.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 98),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 94),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 73),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 44),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 48),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 92),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 46),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 112),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 25)});
            this.gridX.DefaultColWidth = 100;
            this.gridX.DefaultRowHeight = 23;
            this.gridX.ForceGridToExactSize = false;
            this.gridX.ForceVerticalFitToParent = false;
            this.gridX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridX.HighlightFrozenLine = false;
            this.gridX.HMargin = 10;
            this.gridX.HorizontalThumbTrack = true;
            this.gridX.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridX.HScrollPixel = true;
            this.gridX.Location = new System.Drawing.Point(1, 3);
            this.gridX.MaxRows = -1;
            this.gridX.Name = "gridX";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle1.StyleInfo.Text = "Midtronics S/N";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle2.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle2.StyleInfo.Text = "Float Volt";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle3.StyleInfo.Format = "0.00";
            gridRangeStyle3.StyleInfo.Text = "2.13";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle4.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle4.StyleInfo.Text = "Avg conduct";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            gridRangeStyle5.StyleInfo.Text = "12345";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 7);
            gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle6.StyleInfo.Text = "Temperature";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 8);
            gridRangeStyle7.StyleInfo.Text = "12345";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 9);
            gridRangeStyle8.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle8.StyleInfo.Text = "Extern Res 1";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 10);
            gridRangeStyle9.StyleInfo.Text = "12345";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 11);
            gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle10.StyleInfo.Text = "Extern Res 2";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 12);
            gridRangeStyle11.StyleInfo.Text = "12345";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 13);
            gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle12.StyleInfo.Text = "Exclude baseline";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 14);
            gridRangeStyle13.StyleInfo.CellType = "CheckBox";
            this.gridX.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle13});
            this.gridX.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridX.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridX.RowCount = 1;
            this.gridX.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 8)});
            this.gridX.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridX.Size = new System.Drawing.Size(1007, 40);
            this.gridX.SizingParent = this.splitContainerTopBottom.Panel2;
            this.gridX.SmartSizeBox = false;
            this.gridX.TabIndex = 36;
            this.gridX.ThemesEnabled = true;
            this.gridX.UseNewLayoutApproach = false;
            this.gridX.UseRightToLeftCompatibleTextBox = true;
            this.gridX.VerticalThumbTrack = true;
            this.gridX.VMargin = 10;
            this.gridX.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridX.VScrollPixel = true;
            this.gridX.WatermarkString = null;
            this.gridX.WrapByColumns = false;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
            this.grid1.ColCount = 15;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 28),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 38),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 41),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 44),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 32),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 42),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 38),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(18, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(19, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(20, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(21, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(22, 38),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(23, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(24, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(25, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(26, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(27, 32),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(28, 37),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(29, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(30, 22)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 13, 3, 13),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 14, 3, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 15, 3, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, 12)});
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
            this.grid1.Location = new System.Drawing.Point(3, 49);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle14.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle14.StyleInfo.Text = "Station Battery Measurements";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle15.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle15.StyleInfo.Text = "";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 7);
            gridRangeStyle16.StyleInfo.BaseStyle = "";
            gridRangeStyle16.StyleInfo.Text = "";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(2);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.StyleInfo.Text = "Add H20";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle18.StyleInfo.Text = "#";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle19.StyleInfo.Text = "Specific Gravity";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle20.StyleInfo.Text = "";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle21.StyleInfo.BaseStyle = "";
            gridRangeStyle21.StyleInfo.Text = "";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle22.StyleInfo.Text = "Volts";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle23.StyleInfo.Text = "Jump";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle24.StyleInfo.Text = "Cell Conductivity Mhos ";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle25.StyleInfo.Text = "";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle26.StyleInfo.Text = "";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle27.StyleInfo.Text = "Strap Resistance MicroOhms";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle28.StyleInfo.Text = "";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 13);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle29.StyleInfo.Text = "Corr";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle30.StyleInfo.Text = "Long Strap";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 15);
            gridRangeStyle31.StyleInfo.Text = "Swap Jar";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle32.StyleInfo.Text = "Read x1000";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle33.StyleInfo.Text = "T Comp";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle34.StyleInfo.Text = "Add\'d H2O";

            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle35.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle35.StyleInfo.Text = "Base";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle36.StyleInfo.Text = "Actual";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle37.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle37.StyleInfo.Text = "T Comp";

            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle38.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle38.StyleInfo.Text = "Base";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle39.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle39.StyleInfo.Text = "Actual Strap1";

            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle40.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle40.StyleInfo.Text = "Actual Strap2";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle41.StyleInfo.Text = "123";
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle42.StyleInfo.Text = "1234";
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle43.StyleInfo.Text = "1.234";
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 4);
            gridRangeStyle44.StyleInfo.CellType = "CheckBox";
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 5);
            gridRangeStyle45.StyleInfo.Text = "2.16";
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 6);
            gridRangeStyle46.StyleInfo.CellType = "CheckBox";
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 7);
            gridRangeStyle47.StyleInfo.Text = "12345";
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 8);
            gridRangeStyle48.StyleInfo.Text = "1234";
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 9);
            gridRangeStyle49.StyleInfo.Text = "1.234";
            gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 10);
            gridRangeStyle50.StyleInfo.Text = "123";
            gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 11, 4, 12);
            gridRangeStyle51.StyleInfo.Text = "123.4";
            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 13, 4, 14);
            gridRangeStyle52.StyleInfo.CellType = "CheckBox";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 4;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 31),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 29)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(590, 145);
            this.grid1.SizingParent = this.splitContainerTopBottom.Panel2;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 35;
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
            // barChartPlot
            // 
            barChartPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            barChartPlot.Location = new System.Drawing.Point(0, 0);
            barChartPlot.Name = "barChartPlot";
            barChartPlot.PlotTitle = "Label";
            barChartPlot.PretriggerCount = 0;
            barChartPlot.SampleCount = 100;
            barChartPlot.SamplePeriod_µs = 0D;
            barChartPlot.Size = new System.Drawing.Size(189, 631);
            barChartPlot.TabIndex = 0;
            // 
            // StaBatteryMeasHistoryBrowser
            // 
            Controls.Add(splitContainerLeftRight);
            Name = "StaBatteryMeasHistoryBrowser";
            Size = new System.Drawing.Size(1248, 631);
            splitContainerLeftRight.Panel1.ResumeLayout(false);
            splitContainerLeftRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerLeftRight)).EndInit();
            splitContainerLeftRight.ResumeLayout(false);
            splitContainerTopBottom.Panel1.ResumeLayout(false);
            splitContainerTopBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerTopBottom)).EndInit();
            splitContainerTopBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grid1)).EndInit();
            ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }

}
