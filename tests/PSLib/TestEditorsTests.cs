using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Windows.Forms;
using F6TestSet;
using PmuDevice;
using Obsaro.Communications;
using Obsaro.F6.IO;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.Tests.UI;
using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;
using Obsaro.PSLib.UI;
using Obsaro.PSLib.UI.psm;
using Obsaro.ETAModel;
using System.Drawing;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Pdf.UI;
using Obsaro.Tests.F6UI;
using Obsaro.Tests.Licensing;
using Obsaro.UI.Shared;
using Obsaro.UI.Grid;
using Obsaro.UI.OuterTabPanels;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// Tests of each kind added to the plan as the add-test menu adds them: the Details tab takes
    /// the kind's panel, whose inner editors all come up, and an edit typed into an editor stays.
    /// </summary>
    public class TestEditorsTests
    {
        private static void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        private static PSMainForm WithNewTest(object oKind, int iFeatures = SuiteHost.Professional)
        {
            PSMainForm oMainForm = SuiteHost.MainWindow(iFeatures);
            oMainForm.Show();
            Pump();
            oMainForm.PSDispatcher.InsertTests(oKind, -1);
            oMainForm.PSDispatcher.NotifyModelChanged(true);
            Pump();
            return oMainForm;
        }

        private static OuterTabPanelBase ShowDetails(PSMainForm oMainForm)
        {
            oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
            Pump();
            return (OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details);
        }

        [Theory]
        [InlineData(EPSTestStepType.ResponseTest, typeof(GRTDetailsPanel))]
        [InlineData(EPSTestStepType.StateSimulation, typeof(SSimDetailsPanel))]
        [InlineData(EPSTestStepType.DataEntryStep, typeof(DataEntryStepDetailsPanel))]
        [InlineData(EPSTestStepType.ExternalProgram, typeof(ExternStepDetailsPanel))]
        [InlineData(EPSTestStepType.PDFStep, typeof(PdfStepDetailsPanel))]
        [InlineData(EPSTestStepType.BatteryStep, typeof(BatteryPanel))]
        [InlineData(EPSTestStepType.RecordOnly, typeof(RecordOnlyDetailsPanel))]
        [InlineData(EPSTestStepType.Harmonic, typeof(HarmonicRampDetailsPanel))]
        [InlineData(EPSTestStepType.TransientPlayback, typeof(TransPlaybackDetailsPanel))]
        public void DetailsTabShowsTheEditorsOfTheTestsKind(EPSTestStepType eKind, Type oPanelType)
        {
            using (PSMainForm oMainForm = WithNewTest(eKind))
            {
                OuterTabPanelBase oDetails = ShowDetails(oMainForm);
                Assert.IsType(oPanelType, oDetails);
                OpenEachTab(oDetails);
            }
        }

        private static void OpenEachTab(OuterTabPanelBase oDetails)
        {
            for (int i = 0; i < oDetails.InnerTabControl.TabPages.Count; i++)
            {
                if (!oDetails.InnerTabControl.TabPages[i].TabEnabled || !oDetails.InnerTabControl.TabPages[i].TabVisible)
                    continue;
                oDetails.InnerTabControl.SelectedIndex = i;
                Pump();
                Assert.Equal(i, oDetails.InnerTabControl.SelectedIndex);
            }
        }

        [Fact]
        public void RateOfChangeAndPmuKindsAddTheirTests()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.ROCOF))
            {
                Assert.Equal(EPSTestStepType.ROCOF, ((ProtectionSuiteTestBase)oMainForm.PSDispatcher.Test).TestType);
                oMainForm.PSDispatcher.InsertTests(EPSTestStepType.PMU, -1);
                Assert.True(oMainForm.PSDispatcher.TestPlan.Tests.Count > 2);
                Assert.All(oMainForm.PSDispatcher.TestPlan.Tests.GetRange(1, oMainForm.PSDispatcher.TestPlan.Tests.Count - 1), t => Assert.IsAssignableFrom<PmuTestBase>(t));
                // each PMU test added as the plan factory adds one: played after a pretest time,
                // which its details show at once
                Assert.All(oMainForm.PSDispatcher.TestPlan.Tests.GetRange(1, oMainForm.PSDispatcher.TestPlan.Tests.Count - 1), t => Assert.Equal(1.0, ((PmuTestBase)t).PretestTime.CurrentValueInSeconds));
                // the out-of-band test runs only for a device of class M
                Assert.Equal("PMUDeviceClass <> \"P\"", oMainForm.PSDispatcher.TestPlan.Tests.OfType<PmuOutOfBand>().Single().IncludeInAutorun.Formula);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                System.Diagnostics.Stopwatch oWatch = System.Diagnostics.Stopwatch.StartNew();
                Assert.StartsWith("1000", GridOf(oMainForm, ECommonInnerTabs.Overview, "gridParms")[3, 2].Text);
                Assert.True(oWatch.Elapsed.TotalSeconds < 30, "the PMU test's details took " + oWatch.Elapsed);
            }
        }

        private static BoundGrid GridOf(PSMainForm oMainForm, object eInnerTab, string sGrid)
        {
            ShowDetails(oMainForm);
            object oPanel = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, eInnerTab, true);
            Pump();
            return F6PanelHost.Field<BoundGrid>(oPanel, sGrid);
        }

        [Fact]
        public void ResponseTestsFrequencyAboveTheLimitIsRefusedAndOneWithinReachesTheTest()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.ResponseTest))
            {
                BoundGrid oGrid = GridOf(oMainForm, ECommonInnerTabs.Overview, "gridStates");
                SourceStateInfo oIA = ((GenericResponseTest)oMainForm.PSDispatcher.Test).SourceInfo[3].ActionInfo;
                bool bTaken;
                string sMessage = PointsHost.DismissMessage(() => PointsHost.Type(oGrid, 7, 13, "3000"), out bTaken);
                Assert.False(bTaken);
                Assert.Contains("2200", sMessage);
                Assert.Equal(60.0, oIA.Frequency.CurrentValue);
                Assert.True(PointsHost.Type(oGrid, 7, 13, "50"));
                Assert.Equal(50.0, oIA.Frequency.CurrentValue);
            }
        }

        [Fact]
        public void StateSimulationsDurationTypedInItsSummaryReachesTheState()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.StateSimulation))
            {
                BoundGrid oGrid = GridOf(oMainForm, ESSimTabs.StateSummary, "grid1");
                bool bTaken;
                Assert.Null(PointsHost.DismissMessage(() => PointsHost.Type(oGrid, 12, 8, "500"), out bTaken));
                Assert.True(bTaken);
                Assert.Equal(0.5, ((StateSimulationState)oMainForm.PSDispatcher.Test.States[0]).MaxDurationTime.CurrentValueInSeconds, 6);
            }
        }

        [Fact]
        public void AStateSimulationsFirstStateLastsOneCycleAndItsSummaryShowsIt()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.StateSimulation))
            {
                Assert.Equal(1 / 60.0, ((StateSimulationState)oMainForm.PSDispatcher.Test.States[0]).MaxDurationTime.CurrentValueInSeconds, 6);
                Assert.StartsWith("16.66", GridOf(oMainForm, ESSimTabs.StateSummary, "grid1")[12, 8].Text);
            }
        }

        [Fact]
        public void StatesPlacedFromThePowerSystemModelLastTwentySeconds()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.StateSimulation))
            {
                StateSimulationTest oTest = (StateSimulationTest)oMainForm.PSDispatcher.Test;
                // the PSM tab's model chosen as Single line, then its Place states after state 1
                oTest.PSMInput = new LoadFlowInput(EPsmConfiguration.SingleLine, oTest);
                oTest.RecalculatePSMResults();
                oTest.ConnectPsmStates(EPsmRelayBinding.A, false, false, 1);
                Assert.Equal(4, oTest.States.Count);
                Assert.All(oTest.States.Skip(1), o => Assert.Equal(20.0, ((StateSimulationState)o).MaxDurationTime.CurrentValueInSeconds, 6));
            }
        }

        [Fact]
        public void AStatesHeaderTextOnItsSummaryOpensItsDetailsWithItsValues()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.StateSimulation))
            {
                StateSimulationTest oTest = (StateSimulationTest)oMainForm.PSDispatcher.Test;
                StateSimulationState oSecond = (StateSimulationState)oTest.States[0].Clone();
                oSecond.SourceStateInfos[0].Amplitude.CurrentValue = 20;
                oTest.InsertStateAt(1, oSecond);
                BoundGrid oSources = GridOf(oMainForm, ESSimTabs.Details, "grdSources");
                BoundGrid oGrid = GridOf(oMainForm, ESSimTabs.StateSummary, "grid1");

                System.Drawing.Rectangle r = oGrid.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12));
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oGrid,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Left + 4, r.Top + r.Height / 2, 0) });
                Pump();

                Assert.StartsWith("20", oSources[4, (int)ESrcCols.ColAmplitude].FormattedText);
            }
        }

        [Fact]
        public void DifferentialPlotsPresetTapTypedInItsOverviewReachesTheTest()
        {
            using (PSMainForm oMainForm = WithNewTest(EProtestGRT.PLOTII))
            {
                BoundGrid oGrid = GridOf(oMainForm, ECommonInnerTabs.Overview, "gridDiffDetails");
                Assert.True(PointsHost.Type(oGrid, 6, 2, "2.5"));
                Assert.Equal(2.5, ((ResponseTestSearchBase)((GenericResponseTest)oMainForm.PSDispatcher.Test).ResponseTest).DifferentialInfo.PresetTap.CurrentValue);
            }
        }

        /// <summary>
        /// A differential characteristic test, as the add menu adds it, on a differential function
        /// of the relay.
        /// </summary>
        private static PSMainForm WithDifferentialTest()
        {
            PSMainForm oMainForm = WithNewTest(EPSTestStepType.DifferentialChar);
            F6tDifferentialCharTest oTest = (F6tDifferentialCharTest)oMainForm.PSDispatcher.Test;
            oTest.CharacteristicFunction.Name = oMainForm.PSDispatcher.Relay.InsertNewFunction(0, EFunctionType.Differential).Label;
            oTest.OnRelayHookup(oMainForm.PSDispatcher.Relay);
            return oMainForm;
        }

        [Fact]
        public void ADifferentialTestsInputsLinkOpensItsInputsTab()
        {
            using (PSMainForm oMainForm = WithDifferentialTest())
            {
                ShowDetails(oMainForm);
                oMainForm.PSDispatcher.ActivateWiredInputsTab();
                Pump();
                Assert.IsType<WiredInputsPanel>(oMainForm.CurrentLeaf);
            }
        }

        [Fact]
        public void ADifferentialTestsUpperPlotPointIsRatedAgainstItsOwnLimits()
        {
            using (PSMainForm oMainForm = WithDifferentialTest())
            {
                F6tDifferentialCharTest oTest = (F6tDifferentialCharTest)oMainForm.PSDispatcher.Test;
                oTest.TestMethod = EDiffTestMethod.Method5;
                oTest.PlotType = EDiffPlot.IpVsIs;
                // a point of the lower plot and its twin of the upper, each measured at its own expected value
                oTest.AddSingleTestPoint(1.0, 0.5, 0, false);
                TestRun oRun = new TestRun();
                foreach (F6tTestPointDifferential oPoint in oTest.TestPoints)
                {
                    double dExpected = oPoint.PointGrid == EDiffPointGrid.Upper ? 2.0 : 0.5;
                    oPoint.Expected.Value.CurrentValue = dExpected;
                    oPoint.Expected.Tolerance.Minus.CurrentValue = dExpected * 0.9;
                    oPoint.Expected.Tolerance.Plus.CurrentValue = dExpected * 1.1;
                    F6tResultInfoDifferential oResult = new F6tResultInfoDifferential { FaultType = EFaultType.eFaultTypeA };
                    oResult.Set(EResultOperation.Operation, dExpected, oPoint.Expected, ETolerance.Percent);
                    oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = oResult });
                }
                oTest.InterimTestRun = oRun;
                ShowDetails(oMainForm);
                object oPanel = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.TestPoints, true);
                Pump();
                BoundGrid oUpper = F6PanelHost.Field<BoundGrid>(F6PanelHost.Field<DiffPointsGrid>(oPanel, "diffPointsGrid1"), "gridUpper");
                // the pass/fail column of the upper plot's first point
                Assert.Equal((int)Obsaro.Infrastructure.EPassFail.Pass, oUpper[4, 7].ImageIndex);
            }
        }

        [Fact]
        public void ADifferentialTestsUpperPlotShowsItsOwnResultsWhenThePlotsHoldDifferentCounts()
        {
            using (PSMainForm oMainForm = WithDifferentialTest())
            {
                F6tDifferentialCharTest oTest = (F6tDifferentialCharTest)oMainForm.PSDispatcher.Test;
                oTest.TestMethod = EDiffTestMethod.Method5;
                oTest.PlotType = EDiffPlot.IpVsIs;
                // two points of the lower plot and their twins of the upper, the last twin dropped
                oTest.AddSingleTestPoint(1.0, 0.5, 0, false);
                oTest.AddSingleTestPoint(2.0, 0.5, 1, false);
                oTest.TestPoints.RemoveAt(oTest.TestPoints.Count - 1);
                TestRun oRun = new TestRun();
                foreach (F6tTestPointDifferential oPoint in oTest.TestPoints)
                {
                    // each point measured at its own expected value: the lower ones below 1, the upper above 2
                    double dExpected = (oPoint.PointGrid == EDiffPointGrid.Upper ? 2.0 : 0.5) + 0.1 * oRun.TestPointResults.Count;
                    oPoint.Expected.Value.CurrentValue = dExpected;
                    F6tResultInfoDifferential oResult = new F6tResultInfoDifferential { FaultType = EFaultType.eFaultTypeA };
                    oResult.Set(EResultOperation.Operation, dExpected, oPoint.Expected, ETolerance.Percent);
                    oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = oResult });
                }
                oTest.InterimTestRun = oRun;
                ShowDetails(oMainForm);
                object oPanel = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.TestPoints, true);
                Pump();
                BoundGrid oUpper = F6PanelHost.Field<BoundGrid>(F6PanelHost.Field<DiffPointsGrid>(oPanel, "diffPointsGrid1"), "gridUpper");
                F6tTestPointDifferential oFirstUpper = oTest.TestPoints.First(o => o.PointGrid == EDiffPointGrid.Upper);
                // the actual column of the upper plot's first point
                Assert.Equal(oFirstUpper.Expected.Value.CurrentValue, Convert.ToDouble(oUpper[4, 5].CellValue), 3);
            }
        }

        [Fact]
        public void ADifferentialTestsOverviewKeepsItsActualsEmptyWhenAPhaseTabIsPickedWithoutTheOverlay()
        {
            using (PSMainForm oMainForm = WithDifferentialTest())
            {
                F6tDifferentialCharTest oTest = (F6tDifferentialCharTest)oMainForm.PSDispatcher.Test;
                oTest.AddSingleTestPoint(1.0, 0.5, 0, false);
                TestRun oRun = new TestRun();
                foreach (F6tTestPointDifferential oPoint in oTest.TestPoints)
                {
                    F6tResultInfoDifferential oResult = new F6tResultInfoDifferential { FaultType = EFaultType.eFaultTypeA };
                    oResult.Set(EResultOperation.Operation, 0.5, oPoint.Expected, ETolerance.Percent);
                    oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = oResult });
                }
                oTest.InterimTestRun = oRun;
                ShowDetails(oMainForm);
                object oPanel = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Overview, true);
                Pump();
                DiffPointsGrid oPoints = F6PanelHost.Field<DiffPointsGrid>(oPanel, "diffPointsGrid1");
                Assert.False(ProtSuite.SessionF6Preferences.OverlayLatestResult);
                // phase B's tab picked, then phase A's again
                Syncfusion.Windows.Forms.Tools.TabControlAdv oPhases = F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.TabControlAdv>(oPoints, "tctrlPhase");
                oPhases.SelectedIndex = 1;
                oPhases.SelectedIndex = 0;
                // the actual column of the first point
                Assert.Equal(string.Empty, F6PanelHost.Field<BoundGrid>(oPoints, "gridLower")[4, 5].Text);
            }
        }

        [Fact]
        public void PlaybackSwingSourceAmplitudeTypedInItsModelGridReachesTheTest()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.TransientPlayback))
            {
                BoundGrid oGrid = GridOf(oMainForm, ETransTabs.Swing, "gridModel");
                Assert.True(PointsHost.Type(oGrid, 4, 4, "67"));
                Assert.Equal(67.0, ((TransientPlaybackTest)oMainForm.PSDispatcher.Test).SignalGenerator.SwingComponents[0].Source1Voltage.Amplitude.CurrentValue);
            }
        }

        [Fact]
        public void DataEntryStepsItemAddedByItsButtonAndLabelledInItsGridShows()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.DataEntryStep))
            {
                ShowDetails(oMainForm);
                object oOverview = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EDataEntryTabs.TabularData, true);
                Pump();
                BoundGrid oGrid = F6PanelHost.Field<DataEntryDetailsControl>(oOverview, "ctrlDetails").Grid;
                PointsHost.ClickButton(oGrid, 2, 1);
                Pump();
                Assert.True(PointsHost.Type(oGrid, 3, 3, "Torque"));
                Assert.Equal("Torque", ((DataEntryStep)oMainForm.PSDispatcher.Test).Items[0].Label);
                Assert.Equal("Torque", oGrid[3, 3].Text);

                // a run of the step stopped while it waits for the user gives the window back
                RunWaitingStep(oMainForm, () => { }, true);
                Assert.True(((OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details)).InnerTabControl.TabPages[1].TabEnabled);
                Assert.True(((OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details)).HintPanelEnabled);
                Assert.True(oMainForm.FindOuterTabPageBySelector(EPSMainTabs.TestPlan).TabEnabled);
            }
        }

        [Fact]
        public void DataEntryItemPastedBeforeTheSelectedItemGoesBeforeIt()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.DataEntryStep))
            {
                OuterTabPanelBase oDetails = ShowDetails(oMainForm);
                object oOverview = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EDataEntryTabs.TabularData, true);
                DataEntryStep oStep = (DataEntryStep)oMainForm.PSDispatcher.Test;
                foreach (string sLabel in new[] { "Torque", "Gap", "Wear" })
                    oStep.Items.Add(new DataEntryItem { Label = sLabel });
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                Pump();
                BoundGrid oGrid = F6PanelHost.Field<DataEntryDetailsControl>(oOverview, "ctrlDetails").Grid;
                // the item's row selected, then the Edit button's menu item at the path of texts clicked
                Action<string, string[]> fnOnItem = (sLabel, asPath) =>
                {
                    oGrid.Selections.Clear();
                    oGrid.Selections.Add(GridRangeInfo.Row(Enumerable.Range(1, oGrid.RowCount).Single(r => (oGrid[r, 0].Tag as DataEntryItem)?.Label == sLabel)));
                    oDetails.HintControls.OfType<HintPanelButton>().Single(b => b.Visible && b.Text == CysaRo.LocalizedStrings.SR.HintBtn_Edit).PerformClick();
                    ToolStripItemCollection cItems = F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(oMainForm, "m_oMenuEdit").ShownMenu.Items;
                    ToolStripMenuItem oItem = null;
                    foreach (string sText in asPath)
                    {
                        oItem = cItems.OfType<ToolStripMenuItem>().Single(i => i.Text == sText);
                        cItems = oItem.DropDownItems;
                    }
                    oItem.PerformClick();
                    Pump();
                };
                fnOnItem("Wear", new[] { Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EDataEntryCutPaste), EDataEntryCutPaste.Copy) });
                fnOnItem("Gap", new[] { Obsaro.F6.LocalizedStrings.SR.EDataEntryCutPaste_InsertBefore, Obsaro.F6.LocalizedStrings.SR.DataEntryPaste_Before });

                Assert.Equal(new[] { "Torque", "Wear", "Gap", "Wear" }, oStep.Items.Select(i => i.Label));
                // the first item copied and pasted after itself
                fnOnItem("Torque", new[] { Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EDataEntryCutPaste), EDataEntryCutPaste.Copy) });
                fnOnItem("Torque", new[] { Obsaro.F6.LocalizedStrings.SR.EDataEntryCutPaste_InsertBefore, Obsaro.F6.LocalizedStrings.SR.DataEntryPaste_After });
                Assert.Equal(new[] { "Torque", "Torque", "Wear", "Gap", "Wear" }, oStep.Items.Select(i => i.Label));
                oMainForm.PSDispatcher.ModelNeedsSave = false;
            }
        }

        /// <summary> A new step of the kind, run on the test set stand-in as the instrument. </summary>
        private static void WithTestSet(object oKind, Action<PSMainForm, FInstrument6000, F6TestSetServer> fnUse, int iFeatures = SuiteHost.Professional)
        {
            F6TestSetServer oSet = new F6TestSetServer(0);
            oSet.Start();
            using (FInstrument6000 oInstrument = new FInstrument6000 { SlaveIP = "0.0.0.0" })
            using (PSMainForm oMainForm = WithNewTest(oKind, iFeatures))
            {
                oInstrument.Initialize(new FChannelNetwork(IPAddress.Loopback, oSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1), false);
                fnUse(oMainForm, oInstrument, oSet);
            }
            oSet.Stop();
        }

        [Fact]
        public void AStateSimulationRunOnTheTestSetRunsItsStatesAsTypedAndShowsInItsResultsHistory()
        {
            WithTestSet(EPSTestStepType.StateSimulation, (oMainForm, oInstrument, oSet) =>
            {
                StateSimulationTest oTest = (StateSimulationTest)oMainForm.PSDispatcher.Test;
                // state 1 typed in State Details in ms
                BoundGrid oGrid = GridOf(oMainForm, ESSimTabs.Details, "grdDetails");
                Assert.True(PointsHost.Type(oGrid, (int)EStateCols.Duration, (int)EDetailCols.ColAdd, "500"));
                Assert.True(PointsHost.Type(oGrid, (int)EStateCols.LRTime, (int)EDetailCols.ColAdd, "40"));
                // a second state, added as the states overview adds one: the run goes through both and ends
                oTest.InsertStateAt(1, (StateSimulationState)oTest.States[0].Clone());
                TestRunner oRunner = new TestRunner(oInstrument, new FInstrumentAdminInfo(), oMainForm.PSDispatcher.TestPlan, ETestRunOptions.SingleTestStep, 0, 1, oMainForm.PSDispatcher);
                RunWorkerCompletedEventArgs oEnd = null;
                oRunner.RunWorkerCompleted += (s, e) => oEnd = e;
                oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                oRunner.RunWorkerAsync();
                Assert.True(UiHost.PumpUntil(() => oEnd != null, 60000));
                oMainForm.HideProgressPanel();
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                Pump();

                Assert.Equal(new long[] { 500000, 500000 }, oSet.StateDurations);
                // exp(-0.1 ms / 40 ms) * 2^15
                Assert.Equal(32686, oSet.StateLRFactors[0]);
                Assert.Single(oTest.TestRuns);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                Pump();
                Assert.IsType<SSimHistoryPanel>(oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Results));
            });
        }

        [Fact]
        public void ABinarySearchWithPrefaultBetweenPulsesRunsAndShowsItsLRTime()
        {
            WithTestSet(EProtestGRT.BSRHOI, (oMainForm, oInstrument, oSet) =>
            {
                GenericResponseTest oTest = (GenericResponseTest)oMainForm.PSDispatcher.Test;
                ResponseTestBinarySearch oSearch = (ResponseTestBinarySearch)oTest.ResponseTest;
                // IA searched up to 5 A in 0.1 A pulses of 100 ms after a 500 ms prefault
                oTest.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Action;
                oSearch.LimitValue.CurrentValue = 5.0;
                oSearch.DeltaValue.CurrentValue = 0.1;
                oSearch.PulseDuration.CurrentValue = 0.1;
                oTest.PrefaultDuration.CurrentValue = 0.5;
                // the L/R time as a converted macro gives it, in ms
                oSearch.LRTime.CurrentValue = 40;
                BoundGrid oGrid = GridOf(oMainForm, ECommonInnerTabs.Overview, "gridStates");
                // the between-pulses row (the grid's last): Prefault, which shows the L/R time
                int ixRow = oGrid.RowCount;
                oGrid.CurrentCell.MoveTo(ixRow, 9);
                oGrid.CurrentCell.BeginEdit();
                ((ComboBox)oGrid.CurrentCell.Renderer.Control).SelectedIndex = 0;
                oGrid.CurrentCell.Deactivate(false);
                Pump();
                Assert.Equal("40.0 ms", oGrid[ixRow, 13].FormattedText);

                oMainForm.ShowProgressPanel(oMainForm.PSDispatcher.Test.Label, string.Empty, true);
                Assert.Null(RunStep(oMainForm, oInstrument, 0).Error);
                oMainForm.HideProgressPanel();
                // the prefault without L/R, the action with exp(-0.1 ms / 40 ms) * 2^15
                Assert.Equal(new long[] { 0, 32686 }, oSet.StateLRFactors);
            });
        }

        [Theory]
        [InlineData(EPTCTTest.Phasing_V)]
        [InlineData(EPTCTTest.Phasing_I)]
        [InlineData(EPTCTTest.Phasing_VI)]
        [InlineData(EPTCTTest.Load)]
        [InlineData(EPTCTTest.Wiring)]
        public void PTCTKindsAddTheirStepsWhichOpen(EPTCTTest eKind)
        {
            using (PSMainForm oMainForm = WithNewTest(eKind))
            {
                PTCTBase oTest = Assert.IsAssignableFrom<PTCTBase>(oMainForm.PSDispatcher.Test);
                Assert.Equal(eKind, oTest.PTCTTestType);
                // as the step is made: its inputs' signals recorded, not its sources
                Assert.All(oTest.WiredInputs, o => Assert.True(o.AnalogRecordingEnabled && !o.DigitalRecordingEnabled));
                Assert.All(oTest.Sources, o => Assert.False(o.RecordingEnabled));
                OuterTabPanelBase oDetails = ShowDetails(oMainForm);
                Assert.IsType<RecordOnlyDetailsPanel>(oDetails);
                OpenEachTab(oDetails);
            }
        }

        /// <summary>A file of tests/Data/PSLib.</summary>
        private static string DataFile(string sName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PSLib", sName);
        }

        /// <summary>
        /// A new step of the file kind from the file the file dialog is answered with, run on the test
        /// set stand-in; then the damaged file, whose error message is given back.
        /// </summary>
        private static string WithFileTests(object oKind, string sFile, string sDamaged, Action<PSMainForm, FInstrument6000, F6TestSetServer> fnUse)
        {
            string sMessage = null;
            new Obsaro.Tests.Licensing.DialogDriver().On("DialogForm", RelayTabTests.FileDialogAnswer(DataFile(sFile)))
                .On("DialogForm", RelayTabTests.FileDialogAnswer(DataFile(sDamaged)))
                .On("MessageBoxForm", f => { sMessage = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); f.Close(); }).Run(() =>
            {
                WithTestSet(oKind, (oMainForm, oInstrument, oSet) =>
                {
                    fnUse(oMainForm, oInstrument, oSet);
                    int cTests = oMainForm.PSDispatcher.TestPlan.Tests.Count;
                    oMainForm.PSDispatcher.InsertTests(oKind, -1);
                    Assert.Equal(cTests, oMainForm.PSDispatcher.TestPlan.Tests.Count);
                });
                return true;
            });
            return sMessage;
        }

        [Fact]
        public void ALegacySS1FileAddsAStepPerSimulationWhichRunsAndADamagedOneNone()
        {
            string sMessage = WithFileTests(EStateSimFile.SSx, "TwoSimulations.ss1", "Damaged.ss1", (oMainForm, oInstrument, oSet) =>
            {
                Assert.Equal(new[] { "Fault A", "Fault B" }, oMainForm.PSDispatcher.TestPlan.Tests.Select(t => t.Label));
                StateSimulationTest oTest = (StateSimulationTest)oMainForm.PSDispatcher.TestPlan.Tests[1];
                Assert.Equal(8.0, ((StateSimulationState)oTest.States[1]).SourceStateInfos[1].Amplitude.CurrentValue);
                OpenEachTab(Assert.IsType<SSimDetailsPanel>(ShowDetails(oMainForm)));
                oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                Assert.Null(RunStep(oMainForm, oInstrument, 1).Error);
                oMainForm.HideProgressPanel();
                // 30 and 6 cycles at 60 Hz
                Assert.Equal(new long[] { 500000, 100000 }, oSet.StateDurations);
            });
            Assert.Equal(CysaRo.LocalizedStrings.SR.PrematureEOF, sMessage);
        }

        [Fact]
        public void ATransWinStateSimulationPlanAddsItsTestWhichRunsAndADamagedOneNone()
        {
            string sMessage = WithFileTests(EStateSimFile.TransWin, "TwoStates.ssimul.xml", "Damaged.ssimul.xml", (oMainForm, oInstrument, oSet) =>
            {
                StateSimulationTest oTest = (StateSimulationTest)oMainForm.PSDispatcher.TestPlan.Tests.Single();
                // state 2 as TransWin saved it: IA 5 A for 12 cycles
                Assert.Equal(5.0, ((StateSimulationState)oTest.States[1]).SourceStateInfos[3].Amplitude.CurrentValue);
                OpenEachTab(Assert.IsType<SSimDetailsPanel>(ShowDetails(oMainForm)));
                oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                Assert.Null(RunStep(oMainForm, oInstrument, 0).Error);
                oMainForm.HideProgressPanel();
                Assert.Equal(new long[] { 500000, 200000 }, oSet.StateDurations);
            });
            Assert.NotNull(sMessage);
        }

        [Fact]
        public void ATransWinPlaybackPlanAddsItsRecordWhichPlaysAndADamagedOneNone()
        {
            string sMessage = WithFileTests(EPlaybackFile.TransWin, "Record.playback.xml", "Damaged.playback.xml", (oMainForm, oInstrument, oSet) =>
            {
                TransientPlaybackTest oTest = (TransientPlaybackTest)oMainForm.PSDispatcher.TestPlan.Tests.Single();
                Assert.Equal("REC", oTest.Label);
                Assert.Equal(new[] { "Prefault", "Fault", "Postfault" }, oTest.States.Select(o => o.Label));
                OpenEachTab(Assert.IsType<TransPlaybackDetailsPanel>(ShowDetails(oMainForm)));
                oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                Assert.Null(RunStep(oMainForm, oInstrument, 0).Error);
                oMainForm.HideProgressPanel();
                Assert.Equal(1, oSet.TransientRunsStarted);
                // VA plays the record's VA
                Assert.Equal((ushort)oTest.Comtrade.FindAnalogChannelByName("VA").GetTestValue(25), oSet.Waveforms["VA"][25]);
            });
            Assert.NotNull(sMessage);
        }

        [Fact]
        public void PowerModelStepsOfTheDeveloperEditionShowTheirModelAndATgfOneRunsItsFaultAndShowsInItsResults()
        {
            // the developer edition: licence feature 128
            WithTestSet(EPSTestStepType.TransTgf, (oMainForm, oInstrument, oSet) =>
            {
                PowerModelPlaybackTest oTest = (PowerModelPlaybackTest)oMainForm.PSDispatcher.Test;
                Assert.IsType<TgfOuterDetailsPanel>(ShowDetails(oMainForm));
                object oOverview = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EPowerModelTabs.Overview, true);
                Pump();
                TgfDiagramPanel oDiagramPanel = F6PanelHost.Field<TgfDiagramPanel>(oOverview, "m_oPnlDiagram");
                Assert.Equal(EETAConfiguration.TgfSimple, oDiagramPanel.TgfConfiguration);
                // the fault dragged onto bus 6 and its resistance typed reach the model
                Diagram oDiagram = F6PanelHost.Field<Diagram>(oDiagramPanel, "diagram1");
                PointF oBus6 = oDiagram.Model.Nodes["bus6"].PinPoint;
                Mouse(oDiagram, "OnMouseDown", oDiagram.Model.Nodes["fault1"].PinPoint);
                Mouse(oDiagram, "OnMouseMove", new PointF(oBus6.X + 3, oBus6.Y + 10));
                Mouse(oDiagram, "OnMouseUp", new PointF(oBus6.X + 3, oBus6.Y + 10));
                PSSimpleTGFModel oModel = (PSSimpleTGFModel)oTest.PowerModelInput;
                Assert.Equal(ETgfFaultElement.Bus6, oModel.FaultElement);
                Assert.True(PointsHost.Type(F6PanelHost.Field<BoundGrid>(oOverview, "gridFault"), 3, 2, "5"));
                Assert.Equal(5.0, oModel.FaultResistance_Ohms.CurrentValue);
                // computed through the ETA engine, played on the test set and listed in its history
                Assert.NotNull(oTest.PowerModelResults);
                oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                Assert.Null(RunStep(oMainForm, oInstrument, 0).Error);
                oMainForm.HideProgressPanel();
                Assert.Equal(1, oSet.TransientRunsStarted);
                Assert.Single(oTest.TestRuns);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                Pump();
                Assert.IsType<TgfOuterHistoryPanel>(oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Results));
                GridControlBase oSummary = F6PanelHost.Field<HistoryBrowserGrid>(oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, EResultsTabs.Tabulation), "ctrlTestRunHistory").Controls.Find("gridSummary", true).OfType<GridControlBase>().First();
                Assert.Equal(oTest.TestRuns[0].TimestampString_Local, oSummary.Model[7, 2].FormattedText);

                // the transmission and transformer steps take their own panels, their overviews shown at once
                oMainForm.PSDispatcher.InsertTests(EPSTestStepType.TransmissionPSM, -1);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                System.Diagnostics.Stopwatch oWatch = System.Diagnostics.Stopwatch.StartNew();
                Assert.IsType<TransmissionOuterDetailsPanel>(ShowDetails(oMainForm));
                Assert.IsType<TransmissionOverviewPanel>(oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EPowerModelTabs.Overview, true));
                Pump();
                oMainForm.PSDispatcher.InsertTests(EPSTestStepType.TransformerPSM, -1);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                Assert.IsType<TransformerOuterDetailsPanel>(ShowDetails(oMainForm));
                Assert.IsType<TransformerOverviewPanel>(oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EPowerModelTabs.Overview, true));
                Pump();
                Assert.InRange(oWatch.ElapsedMilliseconds, 0, 20000);
                Assert.IsType<TransformerOuterHistoryPanel>(oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Results));
                // Magnetic inrush picked in the transformer overview: its model, computed and run
                object oXfmrOverview = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EPowerModelTabs.Overview, true);
                // the configurations offered are the ones the transformer overview builds a model for
                Assert.Equal(new object[] { EPsmDiagramType.Undefined, EPsmDiagramType.MagneticInrush, EPsmDiagramType.TwoWindingTransformer, EPsmDiagramType.ThreeWindingTransformer, EPsmDiagramType.FourBusTransformer },
                    ((System.Collections.IEnumerable)F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.ComboBoxAdv>(oXfmrOverview, "cmbModel").DataSource).Cast<Obsaro.Util.DataSourceElement>().Select(o => o.Value));
                F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.ComboBoxAdv>(oXfmrOverview, "cmbModel").SelectedValue = EPsmDiagramType.MagneticInrush;
                Pump();
                PowerModelPlaybackTest oXfmr = (PowerModelPlaybackTest)oMainForm.PSDispatcher.Test;
                Assert.IsType<TwoBusMagneticInrushModel>(oXfmr.PowerModelInput);
                Assert.NotNull(oXfmr.PowerModelResults);
                oMainForm.ShowProgressPanel(oXfmr.Label, string.Empty, true);
                Assert.Null(RunStep(oMainForm, oInstrument, 2).Error);
                oMainForm.HideProgressPanel();
                Assert.Equal(2, oSet.TransientRunsStarted);
                Assert.Single(oXfmr.TestRuns);
            }, SuiteHost.Professional | 128);
        }

        [Theory]
        [InlineData(EPSTestStepType.TransmissionPSM, EPsmDiagramType.ParallelLineTap, typeof(TwoBusParallelLineWithTapModel), "bus3", EFaultLocation.Bus3)]
        [InlineData(EPSTestStepType.TransmissionPSM, EPsmDiagramType.SingleLineRemote, typeof(FourBusSingleLineModel), "bus3", EFaultLocation.Bus3)]
        [InlineData(EPSTestStepType.TransmissionPSM, EPsmDiagramType.CoupledLineRemote, typeof(FourBusCoupledLineModel), "bus3", EFaultLocation.Bus3)]
        [InlineData(EPSTestStepType.TransmissionPSM, EPsmDiagramType.SingleLineRemoteTap, typeof(FourBusSingleLineWithTapModel), "bus3", EFaultLocation.Bus3)]
        [InlineData(EPSTestStepType.TransmissionPSM, EPsmDiagramType.ParallelLineRemoteTap, typeof(FourBusParallelLineWithTapModel), "bus3", EFaultLocation.Bus3)]
        [InlineData(EPSTestStepType.TransmissionPSM, EPsmDiagramType.BusDifferential, typeof(BusDifferentialModel), "bus3", EFaultLocation.Bus3)]
        [InlineData(EPSTestStepType.TransformerPSM, EPsmDiagramType.ThreeWindingTransformer, typeof(ThreeWindingTransformerModel), "winding2", EFaultLocation.Winding2)]
        [InlineData(EPSTestStepType.TransformerPSM, EPsmDiagramType.FourBusTransformer, typeof(FourBus2xTransformerModel), "line1", EFaultLocation.Line1)]
        public void EveryPowerModelConfigurationPickedShowsItsModelWhichComputesAndRuns(EPSTestStepType eStep, EPsmDiagramType eConfig, Type oModelType, string sFaultTarget, EFaultLocation eFaultLocation)
        {
            WithTestSet(eStep, (oMainForm, oInstrument, oSet) =>
            {
                ShowDetails(oMainForm);
                object oOverview = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EPowerModelTabs.Overview, true);
                Pump();
                F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.ComboBoxAdv>(oOverview, "cmbModel").SelectedValue = eConfig;
                Pump();
                PowerModelPlaybackTest oTest = (PowerModelPlaybackTest)oMainForm.PSDispatcher.Test;
                Assert.IsType(oModelType, oTest.PowerModelInput);
                PowerSystemModelBase oModel = (PowerSystemModelBase)oTest.PowerModelInput;
                // the fault resistance typed in the faults grid, the fault dragged onto a bus, line or winding of the diagram
                Assert.True(PointsHost.Type(F6PanelHost.Field<BoundGrid>(F6PanelHost.Field<FaultsControl>(oOverview, "ctrlFaults"), "grid1"), 4, 4, "5"));
                Assert.Equal(5.0, oModel.Faults[0].FaultResPhaseNeutral.CurrentValue);
                Diagram oDiagram = F6PanelHost.Field<Diagram>(F6PanelHost.Field<Obsaro.F6.UI.controls.PsmDiagramControl>(oOverview, "m_oPnlDiagram"), "diagram1");
                // a winding is drawn in its transformer's group, placed from the group's corner
                Syncfusion.Windows.Forms.Diagram.Group oXfmr = oDiagram.Model.Nodes["transformer1"] as Syncfusion.Windows.Forms.Diagram.Group;
                PointF oAt = oDiagram.Model.Nodes[sFaultTarget]?.PinPoint ?? Enumerable.Range(0, oXfmr.ChildCount).Select(oXfmr.GetChild).Where(o => o.Name == sFaultTarget)
                    .Select(o => new PointF(oXfmr.BoundingRectangle.X + o.PinPoint.X, oXfmr.BoundingRectangle.Y + o.PinPoint.Y)).First();
                Mouse(oDiagram, "OnMouseDown", oDiagram.Model.Nodes["fault1"].PinPoint);
                Mouse(oDiagram, "OnMouseMove", oAt);
                Mouse(oDiagram, "OnMouseUp", oAt);
                Assert.Equal(eFaultLocation, oModel.TestPoints[oModel.CurrentTestPointIndex].Location);
                if (eStep == EPSTestStepType.TransformerPSM)
                {
                    // the relay's CT 400:1 and VT (or CVT) 400 kV typed: the defaults' fault current or voltage exceed the test set's
                    BoundGrid oCtVts = F6PanelHost.Field<BoundGrid>(F6PanelHost.Field<InstrumentTransformerControl>(oOverview, "ctrlCtVTs"), "grid1");
                    Assert.True(PointsHost.Type(oCtVts, 4, 8, "400"));
                    Assert.True(PointsHost.Type(oCtVts, 5, 8, "400"));
                }
                // computed through the ETA engine, played on the test set and listed in its history
                Assert.NotNull(oTest.PowerModelResults);
                oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                Assert.Null(RunStep(oMainForm, oInstrument, 0).Error);
                oMainForm.HideProgressPanel();
                Assert.Equal(1, oSet.TransientRunsStarted);
                Assert.Single(oTest.TestRuns);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                Pump();
                GridControlBase oSummary = F6PanelHost.Field<HistoryBrowserGrid>(oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, EResultsTabs.Tabulation), "ctrlTestRunHistory").Controls.Find("gridSummary", true).OfType<GridControlBase>().First();
                Assert.Equal(oTest.TestRuns[0].TimestampString_Local, oSummary.Model[7, 2].FormattedText);
            }, SuiteHost.Professional | 128);
        }

        [Fact]
        public void TheZoneEndOfAMainCoupledLineIsShownButNotEditable()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.TransmissionPSM, SuiteHost.Professional | 128))
            {
                ShowDetails(oMainForm);
                object oOverview = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EPowerModelTabs.Overview, true);
                Pump();
                F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.ComboBoxAdv>(oOverview, "cmbModel").SelectedValue = EPsmDiagramType.CoupledLineRemote;
                Pump();
                PowerSystemModelBase oModel = (PowerSystemModelBase)((PowerModelPlaybackTest)oMainForm.PSDispatcher.Test).PowerModelInput;
                int ixMain = oModel.TransLines.FindIndex(l => l.LineType == eTransLineType.CoupledLine1);
                double dEnd = oModel.TransLines[ixMain].CoupledEnd.CurrentValue;
                // the main line's zone end (column 8) follows from its pair: shown, but no editor opens on it
                BoundGrid oLines = F6PanelHost.Field<BoundGrid>(F6PanelHost.Field<LinesControl>(oOverview, "ctrlLines"), "grid1");
                Assert.Equal(dEnd, Convert.ToDouble(oLines[4 + ixMain, 8].CellValue));
                Assert.True(oLines.CurrentCell.MoveTo(4 + ixMain, 8));
                oLines.CurrentCell.BeginEdit();
                Assert.False(oLines.CurrentCell.IsEditing);
            }
        }

        [Fact]
        public void ACurvePointDroppedInTheNonLinearDialogLeavesTheGridToThePointsKept()
        {
            // a CT curve of two points; the first one dropped, the one left edited
            PowerModelCT oCT = new PowerModelCT { Samples = 2, Rm = new[] { 1.0, 2.0 }, Voltage = new[] { 10.0, 20.0 }, Current = new[] { 0.1, 0.2 } };
            using (NonLinearDialog oDialog = new NonLinearDialog(oCT))
            {
                oDialog.Show();
                Pump();
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oDialog, "gridVI");
                PointsHost.ClickButton(oGrid, 3, 6);
                Pump();
                Assert.Equal(3, oGrid.RowCount);
                Assert.True(PointsHost.Type(oGrid, 3, 3, "7"));
                F6PanelHost.Field<Button>(oDialog, "doneButton").PerformClick();
                Assert.Equal(new[] { 7.0 }, oCT.Rm);
                Assert.Equal(new[] { 20.0 }, oCT.Voltage);
            }
        }

        private static void Mouse(Control oControl, string sMethod, PointF oAt)
        {
            typeof(Control).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)oAt.X, (int)oAt.Y, 0) });
        }

        private static RunWorkerCompletedEventArgs RunStep(PSMainForm oMainForm, FInstrument6000 oInstrument, int ixStep)
        {
            TestRunner oRunner = new TestRunner(oInstrument, new FInstrumentAdminInfo(), oMainForm.PSDispatcher.TestPlan, ETestRunOptions.SingleTestStep, ixStep, ixStep + 1, oMainForm.PSDispatcher);
            RunWorkerCompletedEventArgs oEnd = null;
            oRunner.RunWorkerCompleted += (s, e) => oEnd = e;
            oRunner.RunWorkerAsync();
            Assert.True(UiHost.PumpUntil(() => oEnd != null, 90000));
            return oEnd;
        }

        [Fact]
        public void APmuStepRunAfterTheCalibrationReadsThePmuAndShowsInItsHistory()
        {
            F6TestSetServer oSet = new F6TestSetServer(0) { GpsReceiver = true };
            oSet.Start();
            using (PmuDeviceServer oPmu = new PmuDeviceServer(0, 7))
            using (FInstrument6000 oInstrument = new FInstrument6000 { SlaveIP = "0.0.0.0" })
            using (PSMainForm oMainForm = WithNewTest(EPmuTest.SSVoltage))
            {
                oPmu.Start();
                oInstrument.Initialize(new FChannelNetwork(IPAddress.Loopback, oSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1), false);
                // the relay's PMU on the LAN over TCP/IP, at the stand-in's address, port and ID
                PMUInfo oInfo = oMainForm.PSDispatcher.Relay.PMUInfo;
                oInfo.PreferredComms = EPmuComms.Lan;
                oInfo.LanProtocol = EPmuProtocol.TCPIP;
                oInfo.IPAddress = "127.0.0.1";
                oInfo.Port = oPmu.Port;
                oInfo.DeviceID = 7;
                // one point at 100 % voltage, short times
                PmuRangeTestBase oTest = (PmuRangeTestBase)oMainForm.PSDispatcher.Test;
                oTest.RangeConstraint = EPmuParmConstraint.Custom;
                oTest.Minimum.CurrentValue = 100.0;
                oTest.Maximum.CurrentValue = 100.0;
                oTest.StepCount.CurrentValue = 1;
                oTest.PretestTime.CurrentValue = 0.5;
                oTest.TestTime.CurrentValue = 1.0;

                oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                Pump();
                // no calibration yet: the step is refused before the PMU is called
                bool bEnded;
                string sMessage = PointsHost.DismissMessage(() => RunStep(oMainForm, oInstrument, 0) != null, out bEnded);
                Assert.Contains(Obsaro.F6.LocalizedStrings.SR.PMU_CalibrationRequired, sMessage);
                Assert.Empty(oTest.TestRuns);

                // the calibration (one point at 90 degrees) run first, as the device panel's Calibrate makes it
                PmuCalibrationTest oCalibration = new PmuCalibrationTest(oInfo.DefaultResponseTime.CurrentValueInSeconds);
                oMainForm.PSDispatcher.TestPlan.InsertNewTest(oCalibration, 0);
                oCalibration.ApplyCustomConfiguration(3, 3);
                oCalibration.PretestTime.CurrentValue = 0.5;
                oCalibration.TestTime.CurrentValue = 1.0;
                Assert.Null(RunStep(oMainForm, oInstrument, 0).Error);
                Assert.Equal(0.0, oMainForm.PSDispatcher.PmuCalibrationOffset_microsec);
                Assert.Null(RunStep(oMainForm, oInstrument, 1).Error);
                oMainForm.HideProgressPanel();

                // the PMU's configuration read (its rate and phasors) and its data in the step's run
                TestRunPMU oRun = (TestRunPMU)oTest.TestRuns.Single();
                Assert.Equal(30.0, oRun.DataRate);
                Assert.Equal(new[] { "VA", "VB", "VC", "IA", "IB", "IC" }, oRun.PhasorDescriptors.Select(o => o.PhasorLabel));
                Assert.NotEmpty(oRun.RawData);
                // the pretest and the point evaluated
                Assert.Equal(2, oRun.TestPointResults.Count);
                oMainForm.PSDispatcher.SelectTestAt(1, true);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                Pump();
                Assert.IsType<PmuHistoryPanel>(oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Results));
            }
            oSet.Stop();
        }

        [Fact]
        public void AResponseTestsSenseChannelLinkOpensItsInputs()
        {
            using (PSMainForm oMainForm = WithNewTest(EProtestGRT.TOCPLT))
            {
                // sense input 1's Channel ID (row 4, column 2): its second button is the link
                BoundGrid oGrid = GridOf(oMainForm, ECommonInnerTabs.Overview, "gridSense");
                ((GridCellBinding)oGrid[4, 2].Tag).Clicked(oGrid[4, 2], 1);
                Pump();
                Assert.Equal(ECommonInnerTabs.Inputs, ((OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details)).CurrentTabSelector);
            }
        }

        [Fact]
        public void UndoAndRedoOfSenseInputTwosNewTriggerChangeOnlyThatInput()
        {
            using (PSMainForm oMainForm = WithNewTest(EProtestGRT.TOCPLT))
            {
                GenericResponseTest oTest = (GenericResponseTest)oMainForm.PSDispatcher.Test;
                WiredInput oInput1Trigger = oTest.SenseInput1.Trigger;
                oTest.SenseInputType = ESenseType.Delta;
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                // sense input 2's Channel ID (row 5, column 2): its menu's last entry adds a wired input as its trigger
                BoundGrid oGrid = GridOf(oMainForm, ECommonInnerTabs.Overview, "gridSense");
                ResponseTestOverviewPanel oPanel = (ResponseTestOverviewPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Overview, true);
                ((GridCellBinding)oGrid[5, 2].Tag).Clicked(oGrid[5, 2], 0);
                ToolStripItemCollection cItems = ((Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu)typeof(F6LeafPanelBase).GetField("m_oTriggerMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPanel)).ShownMenu.Items;
                cItems[cItems.Count - 1].PerformClick();
                WiredInput oAdded = oTest.SenseInput2.Trigger;
                Assert.Same(oTest.WiredInputs.Last(), oAdded);
                // the stand-in's menu returns before the pick, so its undo step is recorded as the panel records it once the menu closes
                oPanel.DoAction((Obsaro.Util.UndoRedoAction)Activator.CreateInstance(typeof(ResponseTestOverviewPanel).GetNestedType("ResponseTestTriggerSwapAction", BindingFlags.NonPublic),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null, true, oPanel, oTest.SenseInput2 }, null));

                oPanel.Undo();
                Assert.Null(oTest.SenseInput2.Trigger);
                Assert.Same(oInput1Trigger, oTest.SenseInput1.Trigger);
                Assert.DoesNotContain(oAdded, oTest.WiredInputs);
                oPanel.Redo();
                Assert.Same(oTest.WiredInputs.Last(), oTest.SenseInput2.Trigger);
                Assert.Same(oInput1Trigger, oTest.SenseInput1.Trigger);
            }
        }

        [Fact]
        public void AnAsynchronousTestsParametersInResultsHistoryCannotBeTypedInto()
        {
            using (PSMainForm oMainForm = WithNewTest(EProtestGRT.ASYNCH))
            {
                GenericResponseTest oTest = (GenericResponseTest)oMainForm.PSDispatcher.Test;
                oTest.AddTestRunToHistory(new TestRun { TimeStamp_utc = DateTime.UtcNow });
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                object oPanel = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, ECommonInnerTabs.Overview, true);
                Pump();
                // the run's initial phase offset (parameter rows from row 3, value column 3)
                ResponseTestBase oRunTest = ((GenericResponseTest)oTest.TestRuns.Single().TestConditions.Test).ResponseTest;
                int ixRow = 3 + oRunTest.ActionParameterPropertyNames.IndexOf("InitialPhaseOffset");
                double dOffset = ((ResponseTestAsynch)oRunTest).InitialPhaseOffset.CurrentValue;
                PointsHost.Type(F6PanelHost.Field<BoundGrid>(oPanel, "gridParameters"), ixRow, 3, "45");
                Assert.Equal(dOffset, ((ResponseTestAsynch)oRunTest).InitialPhaseOffset.CurrentValue);
            }
        }

        [Fact]
        public void ADifferentialTestsPlottingDetailsInResultsHistoryCannotBeTypedInto()
        {
            using (PSMainForm oMainForm = WithNewTest(EProtestGRT.PLOTII))
            {
                GenericResponseTest oTest = (GenericResponseTest)oMainForm.PSDispatcher.Test;
                oTest.AddTestRunToHistory(new TestRun { TimeStamp_utc = DateTime.UtcNow });
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                object oPanel = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, ECommonInnerTabs.Overview, true);
                Pump();
                // the run's preset tap (row 6, column 2)
                DifferentialInfo oRunInfo = ((ResponseTestSearchBase)((GenericResponseTest)oTest.TestRuns.Single().TestConditions.Test).ResponseTest).DifferentialInfo;
                double dTap = oRunInfo.PresetTap.CurrentValue;
                PointsHost.Type(F6PanelHost.Field<BoundGrid>(oPanel, "gridDiffDetails"), 6, 2, "2.5");
                Assert.Equal(dTap, oRunInfo.PresetTap.CurrentValue);
            }
        }

        [Fact]
        public void BatteryStepsVoltageTypedInItsGridReachesTheStep()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.BatteryStep))
            {
                BoundGrid oGrid = GridOf(oMainForm, ECommonInnerTabs.Battery, "grid1");
                Assert.True(PointsHost.Type(oGrid, 2, 3, "125"));
                Assert.Equal(125.0, ((BatteryStep)oMainForm.PSDispatcher.Test).BatteryVoltage.CurrentValue);
            }
        }

        [Fact]
        public void ExternStepsArgumentsTypedInItsOverviewStay()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.ExternalProgram))
            {
                ShowDetails(oMainForm);
                ExternTestOverview oOverview = (ExternTestOverview)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EExternTestTabs.Details);
                Pump();
                BoundGrid oGrid = Obsaro.Tests.F6UI.F6PanelHost.Field<BoundGrid>(oOverview, "gridEX");
                ExternStep oStep = (ExternStep)oMainForm.PSDispatcher.Test;

                Assert.True(oGrid.CurrentCell.MoveTo(4, 4));
                oGrid.CurrentCell.BeginEdit();
                TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
                oEditor.SelectAll();
                oEditor.SelectedText = "/verbose";
                Assert.True(oGrid.CurrentCell.Deactivate(false));
                Assert.Equal("/verbose", oStep.Arguments);

                oMainForm.PSDispatcher.NotifyModelResync(true);
                Pump();
                Assert.Equal("/verbose", oGrid[4, 4].Text);
            }
        }

        [Fact]
        public void AnExternStepsEnvironmentVariableDroppedWithItsTrashButtonComesBackOnUndo()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.ExternalProgram))
            {
                ExternStep oStep = (ExternStep)oMainForm.PSDispatcher.Test;
                EnvironmentVar oVar = new EnvironmentVar { Name = "PATH", Value = "/usr/bin" };
                oStep.EnvironmentVars.Add(oVar);
                ShowDetails(oMainForm);
                ExternTestOverview oOverview = (ExternTestOverview)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EExternTestTabs.Details);
                Pump();
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oOverview, "gridEX");

                // the variable's trash button (row 17, column 7; its tag the variable's index), then Undo
                oOverview.CellChanged(oGrid, 17, 7, null, "DROP_ENV", 0, null, null);
                Assert.Empty(oStep.EnvironmentVars);
                oOverview.Undo();
                Pump();

                Assert.Same(oVar, Assert.Single(oStep.EnvironmentVars));
                Assert.Equal("PATH", oGrid[17, 2].Text);
            }
        }

        [Fact]
        public void AnExternStepsCompletionOptionUndoneShowsItsFormerDetail()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.ExternalProgram))
            {
                ExternStep oStep = (ExternStep)oMainForm.PSDispatcher.Test;
                ShowDetails(oMainForm);
                ExternTestOverview oOverview = (ExternTestOverview)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EExternTestTabs.Details);
                Pump();
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oOverview, "gridEX");
                ECompletion eFormer = oStep.OnCompletion;
                Assert.NotEqual(ECompletion.ExternManual, eFormer);
                Assert.Equal("*", oGrid[8, 5].Text);

                // Upon Completion (row 8, column 4) set to a manual verdict, then Undo
                ((GridCellBinding)oGrid[8, 4].Tag).SaveValue(oGrid[8, 4], ECompletion.ExternManual);
                Assert.Equal(ECompletion.ExternManual, oStep.OnCompletion);
                Assert.NotEqual("*", oGrid[8, 5].Text);
                oOverview.Undo();
                Pump();

                Assert.Equal(eFormer, oStep.OnCompletion);
                Assert.Equal("*", oGrid[8, 5].Text);
            }
        }

        [Fact]
        public void APlaybackStateRemovedWithItsButtonComesBackOnUndo()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.TransientPlayback))
            {
                TransientPlaybackTest oTest = (TransientPlaybackTest)oMainForm.PSDispatcher.Test;
                oTest.StateAt(0).EndSample = 100;
                PlaybackState oFault = new PlaybackState { StartSample = 101, EndSample = 200 };
                oTest.InsertStateAt(1, oFault);
                oFault.Label = "Fault";
                oTest.InsertStateAt(2, new PlaybackState { Label = "Postfault", StartSample = 201, EndSample = 300 });
                ShowDetails(oMainForm);
                PlaybackStatesPanel oPanel = (PlaybackStatesPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ETransTabs.States, true);
                Pump();

                // the second state's remove button (row 3, column 6; its tag the state's index), OK
                // to the question, then Undo
                new DialogDriver().On("MessageBoxForm", f => f.DialogResult = DialogResult.OK).Run(() =>
                {
                    oPanel.CellChanged(F6PanelHost.Field<BoundGrid>(oPanel, "grid1"), 3, 6, null, "RemoveState", 1, null, null);
                    return true;
                });
                Assert.Equal(2, oTest.States.Count);
                oPanel.Undo();

                Assert.Same(oFault, oTest.States[1]);
                Assert.Equal("Fault", oFault.Label);
                Assert.Equal("101", F6PanelHost.Field<BoundGrid>(oPanel, "grid1")[4, 6].Text);
                Assert.Equal(new[] { 1, 100, 101, 200, 201, 300 }, oTest.States.Cast<PlaybackState>().SelectMany(o => new[] { o.StartSample, o.EndSample }));
            }
        }

        /// <summary>
        /// Runs the selected step on the test set stand-in; fnWaiting is done while the step waits
        /// for the user (the Details editor shown usable, the others not), then the user goes on
        /// as the Continue button lets the dispatcher's runner go on.
        /// </summary>
        private static void RunWaitingStep(PSMainForm oMainForm, Action fnWaiting, bool bStop = false)
        {
            F6TestSetServer oSet = new F6TestSetServer(0);
            oSet.Start();
            using (FInstrument6000 oInstrument = new FInstrument6000 { SlaveIP = "0.0.0.0" })
            {
                oInstrument.Initialize(new FChannelNetwork(IPAddress.Loopback, oSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1), false);
                OuterTabPanelBase oDetails = (OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details);
                TestRunner oRunner = new TestRunner(oInstrument, new FInstrumentAdminInfo(), oMainForm.PSDispatcher.TestPlan, ETestRunOptions.SingleTestStep, 0, 1, oMainForm.PSDispatcher);
                RunWorkerCompletedEventArgs oEnd = null;
                oRunner.RunWorkerCompleted += (s, e) => oEnd = e;
                oMainForm.ShowProgressPanel(oMainForm.PSDispatcher.Test.Label, string.Empty, true);
                oRunner.RunWorkerAsync();
                Assert.True(UiHost.PumpUntil(() => !oMainForm.FindOuterTabPageBySelector(EPSMainTabs.TestPlan).TabEnabled, 20000));
                Assert.True(oDetails.InnerTabControl.SelectedTab.TabEnabled);
                Assert.True(oDetails.InnerTabControl.SelectedTab.Enabled);
                fnWaiting();
                if (bStop)
                {
                    // the run as the dispatcher's RunTest holds it, stopped by the Stop button
                    typeof(PSDispatcher).GetField("m_oTestRunner", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(oMainForm.PSDispatcher, oRunner);
                    oMainForm.PSDispatcher.StopTest();
                }
                else
                {
                    oMainForm.EndUserInteraction();
                    oRunner.WaitHandle.Set();
                }
                Assert.True(UiHost.PumpUntil(() => oEnd != null, 20000));
                oMainForm.HideProgressPanel();
            }
            oSet.Stop();
        }

        [Fact]
        public void PdfStepsFormFilledWhileItWaitsIsInItsResultAndSaved()
        {
            string sForm = Path.Combine(Path.GetTempPath(), "ps-pdfstep-" + Guid.NewGuid().ToString("N") + ".pdf");
            string sPsx = Path.ChangeExtension(sForm, ".psx");
            using (Stream oIn = typeof(PdfStep).Assembly.GetManifestResourceStream("Obsaro.F6.Calibration.CalCert.pdf"))
            using (Stream oOut = File.Create(sForm))
                oIn.CopyTo(oOut);
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.PDFStep))
            {
                ShowDetails(oMainForm);
                object oViewer = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Overview, true);
                Pump();
                // the form opened in the viewer's Open dialog becomes the step's template
                oViewer.GetType().GetMethod("ctrlPdfFormViewer_FileOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oViewer, new object[] { null, new PdfOpeningCancelEventArgs(sForm) });
                PdfStep oStep = (PdfStep)oMainForm.PSDispatcher.Test;
                RunWaitingStep(oMainForm, () => oStep.Document.Form.Fields.Single(f => f.Name == "txtCompanyName").Value = "Acme Power");
                ResultInfoPdfStep oResult = (ResultInfoPdfStep)oStep.CurrentTestRun.TestPointResults[0].PrimaryResult;
                Assert.Equal("Acme Power", oResult.ResultItems.Single(r => r.Label == "txtCompanyName").Value);
                oMainForm.PSDispatcher.Relay.IOHelper.SaveRelay(sPsx, false, true, false);
            }
            PdfStep oSaved = (PdfStep)RelayIOHelper.OpenRelayFile(sPsx, false, true).IOHelper.OpenTestPlanAt(0).Tests[0];
            Assert.Equal("Acme Power", ((ResultInfoPdfStep)oSaved.TestRuns[0].TestPointResults[0].PrimaryResult).ResultItems.Single(r => r.Label == "txtCompanyName").Value);
            File.Delete(sForm);
            File.Delete(sPsx);
        }

        [Fact]
        public void PdfStepsItemDescriptionTypedInItsFieldsGridBecomesItsFieldsTooltip()
        {
            string sForm = Path.Combine(Path.GetTempPath(), "ps-pdftip-" + Guid.NewGuid().ToString("N") + ".pdf");
            using (Stream oIn = typeof(PdfStep).Assembly.GetManifestResourceStream("Obsaro.F6.Calibration.CalCert.pdf"))
            using (Stream oOut = File.Create(sForm))
                oIn.CopyTo(oOut);
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.PDFStep))
            {
                ShowDetails(oMainForm);
                object oViewer = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Overview, true);
                Pump();
                oViewer.GetType().GetMethod("ctrlPdfFormViewer_FileOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oViewer, new object[] { null, new PdfOpeningCancelEventArgs(sForm) });
                object oFields = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EDataEntryTabs.TabularData, true);
                Pump();
                BoundGrid oGrid = F6PanelHost.Field<DataEntryDetailsControl>(oFields, "ctrlDetails").Grid;
                // the description (column 4) of the company name's row
                int ixRow = Enumerable.Range(1, oGrid.RowCount).Single(r => (oGrid[r, 0].Tag as DataEntryItem)?.Label == "txtCompanyName");
                Assert.True(PointsHost.Type(oGrid, ixRow, 4, "Customer"));
                PdfStep oStep = (PdfStep)oMainForm.PSDispatcher.Test;
                Assert.Equal("Customer", oStep.FindPdfFieldByName("txtCompanyName").Tooltip);
                oMainForm.PSDispatcher.ModelNeedsSave = false;
            }
            File.Delete(sForm);
        }

        [Fact]
        public void ASpreadsheetStepsCellsFilledAndRunShowInItsResults()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.Spreadsheet))
            {
                ShowDetails(oMainForm);
                SpreadsheetPanel oPanel = Assert.IsType<SpreadsheetPanel>(oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Overview, true));
                Pump();
                Syncfusion.Windows.Forms.Grid.GridControl oGrid = F6PanelHost.Field<SpreadsheetGrid>(oPanel, "grid1");
                oGrid.CurrentCell.MoveTo(1, 1);
                oGrid.CurrentCell.BeginEdit();
                ((TextBox)oGrid.CurrentCell.Renderer.Control).Text = "Breaker 52";
                Assert.True(oGrid.CurrentCell.Deactivate(false));
                // a cell filled while the step waits is in the run's result; the step keeps its sheet
                RunWaitingStep(oMainForm, () => oGrid[2, 1].CellValue = "closed");
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                Pump();
                Assert.Equal("Breaker 52", oGrid[1, 1].Text);
                Assert.Equal(string.Empty, oGrid[2, 1].Text);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                Pump();
                object oBrowser = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, EResultsTabs.Tabulation);
                Assert.IsType<SpreadsheetHistoryBrowser>(oBrowser);
                Assert.Equal("Breaker 52", F6PanelHost.Field<SpreadsheetGrid>(oBrowser, "grid1")[1, 1].Text);
                Assert.Equal("closed", F6PanelHost.Field<SpreadsheetGrid>(oBrowser, "grid1")[2, 1].Text);
            }
        }

        [Fact]
        public void CellBordersSetOnTwoSpreadsheetCellsKeepEachCellsText()
        {
            string[] asTexts = null;
            // the borders dialog closed with OK
            new DialogDriver().On("PropertyGridDialog", f => f.DialogResult = DialogResult.OK).Run(() =>
            {
                using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.Spreadsheet))
                {
                    ShowDetails(oMainForm);
                    SpreadsheetPanel oPanel = Assert.IsType<SpreadsheetPanel>(oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Overview, true));
                    Pump();
                    SpreadsheetGrid oGrid = F6PanelHost.Field<SpreadsheetGrid>(oPanel, "grid1");
                    oGrid[1, 1].CellValue = "Breaker 52";
                    oGrid[1, 2].CellValue = "closed";
                    // both cells selected, Cell borders from the context menu
                    oGrid.CurrentCell.MoveTo(1, 1);
                    oGrid.Selections.Add(GridRangeInfo.Cells(1, 1, 1, 2));
                    oGrid.ContextMenu.MenuItems[2].PerformClick();
                    asTexts = new[] { oGrid[1, 1].Text, oGrid[1, 2].Text };
                }
                return true;
            });
            Assert.Equal(new[] { "Breaker 52", "closed" }, asTexts);
        }

        /// <summary>
        /// The run of a harmonic step on the test set stand-in, an external program's and a data
        /// entry step's, each listed in its kind's results browser.
        /// </summary>
        [Theory]
        [InlineData(EPSTestStepType.Harmonic, typeof(HarmonicsHistoryBrowser))]
        [InlineData(EPSTestStepType.ExternalProgram, typeof(ExternStepHistoryBrowser))]
        [InlineData(EPSTestStepType.DataEntryStep, typeof(DataEntryHistoryBrowser))]
        public void AStepsRunIsListedInTheResultsOfItsKind(EPSTestStepType eKind, Type oBrowserType)
        {
            WithTestSet(eKind, (oMainForm, oInstrument, oSet) =>
            {
                HistorizedTestBase oTest = (HistorizedTestBase)oMainForm.PSDispatcher.Test;
                if (eKind == EPSTestStepType.DataEntryStep)
                {
                    ShowDetails(oMainForm);
                    RunWaitingStep(oMainForm, () => { });
                }
                else
                {
                    if (eKind == EPSTestStepType.ExternalProgram)
                        ((ExternStep)oTest).ExePath = "/bin/echo";
                    else
                    {
                        // the 2nd harmonic ramped from 10 % to 20 % in 5 % steps of 100 ms
                        HarmonicsTest oHarmonics = (HarmonicsTest)oTest;
                        oHarmonics.Harmonics[0].Percent.CurrentValue = 10;
                        oHarmonics.Harmonics[0].RampDelta.CurrentValue = 5;
                        oHarmonics.LimitValue.CurrentValue = 20;
                        oHarmonics.DeltaTime.CurrentValue = 0.1;
                    }
                    oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                    Assert.Null(RunStep(oMainForm, oInstrument, 0).Error);
                    oMainForm.HideProgressPanel();
                    Assert.Equal(eKind == EPSTestStepType.Harmonic, oSet.StreamedSamples > 0);
                }
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                Pump();
                Assert.Single(oTest.TestRuns);
                HistoryBrowserBase oBrowser = (HistoryBrowserBase)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, EResultsTabs.Tabulation);
                Assert.IsType(oBrowserType, oBrowser);
                Assert.Same(oTest.TestRuns[0], F6PanelHost.Field<HistoryBrowserGrid>(oBrowser, "ctrlTestRunHistory").SelectedTestRun);
            });
        }

        [Fact]
        public void AHarmonicStepsValuesTypedInItsOverviewRunOnTheTestSet()
        {
            WithTestSet(EPSTestStepType.Harmonic, (oMainForm, oInstrument, oSet) =>
            {
                // the 2nd harmonic from 10 % (row 3: initial, delta) to a limit of 20 % in steps of 100 ms
                BoundGrid oHarmonics = GridOf(oMainForm, ECommonInnerTabs.Overview, "gridHarmonics");
                BoundGrid oParameters = GridOf(oMainForm, ECommonInnerTabs.Overview, "gridParameters");
                Assert.True(PointsHost.Type(oHarmonics, 3, 5, "10"));
                Assert.True(PointsHost.Type(oHarmonics, 3, 7, "5"));
                Assert.True(PointsHost.Type(oParameters, 7, 2, "20"));
                Assert.True(PointsHost.Type(oParameters, 5, 2, "100"));
                Assert.Equal("3", oParameters[9, 2].Text);
                HarmonicsTest oTest = (HarmonicsTest)oMainForm.PSDispatcher.Test;
                oMainForm.ShowProgressPanel(oTest.Label, string.Empty, true);
                Assert.Null(RunStep(oMainForm, oInstrument, 0).Error);
                oMainForm.HideProgressPanel();
                Assert.True(oSet.StreamedSamples > 0);
                Assert.Equal(20, ((HarmonicsTest)oTest.TestRuns.Single().TestConditions.Test).LimitValue.CurrentValue);
            });
        }

        [Fact]
        public void StationBatterysMeasurementTypedWhileItRunsIsInItsResultAndSaved()
        {
            string sPsx = Path.Combine(Path.GetTempPath(), "ps-battery-" + Guid.NewGuid().ToString("N") + ".psx");
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                oMainForm.Show();
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                BoundGrid oGrid = GridOf(oMainForm, EStationBatteryTabs.Overview, "grid1");
                StationBatteryTest oTest = (StationBatteryTest)oMainForm.PSDispatcher.Test;
                // the first cell's voltage (row 4, volts column 5) in the run's measurements
                RunWaitingStep(oMainForm, () => Assert.True(PointsHost.Type(oGrid, 4, 5, "2.15")));
                Assert.Equal(2.15, ((ResultInfoStationBattery)oTest.CurrentTestRun.TestPointResults[0].PrimaryResult).Results[0].Voltage);
                oMainForm.PSDispatcher.Relay.IOHelper.SaveRelay(sPsx, false, true, false);
            }
            StationBatteryTest oSaved = (StationBatteryTest)RelayIOHelper.OpenRelayFile(sPsx, false, true).IOHelper.OpenTestPlanAt(0).Tests[0];
            Assert.Equal(2.15, ((ResultInfoStationBattery)oSaved.TestRuns[0].TestPointResults[0].PrimaryResult).Results[0].Voltage);
            File.Delete(sPsx);
        }

        [Fact]
        public void ElectriciansNewStationBatteryRunsNewOnItsDetails()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional | 32))
            {
                oMainForm.Show();
                // the station battery the launcher's Work starts the Electrician edition with
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                OuterTabPanelBase oDetails = ShowDetails(oMainForm);
                Assert.IsType<StationBatteryDetailsPanel>(oDetails);
                oDetails.HintControls.OfType<HintPanelButton>().Single(b => EButtonHint.ElectricianNew.Equals(b.Tag)).PerformClick();
                Assert.NotNull(((StationBatteryTest)oMainForm.PSDispatcher.Test).CurrentTestRun);
            }
        }

        [Fact]
        public void ElectriciansReadingTypedThenTheWindowClosedAsksToSaveAndNoLeavesTheFileAsSaved()
        {
            string sPsx = Path.Combine(Path.GetTempPath(), "ps-battery-" + Guid.NewGuid().ToString("N") + ".psx");
            PSMainForm oMainForm = null;
            new DialogDriver().On("MessageBoxForm", f => f.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "No").PerformClick()).Run(() =>
            {
                oMainForm = SuiteHost.MainWindow(SuiteHost.Professional | 32);
                oMainForm.Show();
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                oMainForm.PSDispatcher.Relay.IOHelper.SaveRelay(sPsx, false, true, false);
                ShowDetails(oMainForm).HintControls.OfType<HintPanelButton>().Single(b => EButtonHint.ElectricianNew.Equals(b.Tag)).PerformClick();
                Assert.True(PointsHost.Type(GridOf(oMainForm, EStationBatteryTabs.Overview, "grid1"), 4, 5, "2.15"));
                SuiteHost.WindowWorkEnded(oMainForm);
                // the window's close, as from its title bar (WM_CLOSE)
                oMainForm.Close();
                return true;
            });
            Assert.True(oMainForm.IsDisposed);
            Assert.Empty(((StationBatteryTest)RelayIOHelper.OpenRelayFile(sPsx, false, true).IOHelper.OpenTestPlanAt(0).Tests[0]).TestRuns);
            File.Delete(sPsx);
        }

        [Fact]
        public void ElectriciansCloseDeviceFromTheSaveMenuGivesAStationBatteryThatRunsNew()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional | 32))
            {
                oMainForm.Show();
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                // the Relay tab's Save relay button, its menu's Close device
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
                Pump();
                Control oSave = ((OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Device)).HintControls.OfType<HintPanelMultiButton>().Single(b => EButtonHint.Save.Equals(b.Tag));
                typeof(PSMainForm).GetMethod("ShowHintButtonPopupMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oMainForm, new object[] { oSave, EButtonHint.Save });
                Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu oMenu = F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(oMainForm, "m_oMenuSave");
                oMenu.ShownMenu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == Obsaro.F6.LocalizedStrings.SR.CloseDevice).PerformClick();
                Assert.True(oMainForm.PSDispatcher.Relay.IsStationBattery);
                ShowDetails(oMainForm).HintControls.OfType<HintPanelButton>().Single(b => EButtonHint.ElectricianNew.Equals(b.Tag)).PerformClick();
                Assert.NotNull(((StationBatteryTest)oMainForm.PSDispatcher.Test).CurrentTestRun);
            }
        }

        [Fact]
        public void ElectriciansStationBatteryOpenedFromItsFileHasItsTestCurrent()
        {
            string sPsx = Path.Combine(Path.GetTempPath(), "ps-battery-" + Guid.NewGuid().ToString("N") + ".psx");
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional | 32))
            {
                oMainForm.Show();
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                oMainForm.PSDispatcher.Relay.IOHelper.SaveRelay(sPsx, false, true, false);
                // Close file, then the file opened from the Files tab
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                oMainForm.PSDispatcher.OpenFiles(new Obsaro.IO.IFileDescriptor[] { PackagingHelper.GetRelayDescriptor(sPsx) }, Obsaro.IO.EFileOpenType.UseDefault, true);
                Assert.IsType<StationBatteryTest>(oMainForm.PSDispatcher.Test);
            }
            File.Delete(sPsx);
        }

        [Fact]
        public void ElectriciansBatteryMakeAndModelChosenFromTheMenuStayAndUndoPutsBackTheFormer()
        {
            // a battery type in the preferences' metadata, which the Mfr/Model menu lists
            BatteryInfo oInfo = new BatteryInfo { Manufacturer = "Acme", Model = "FLA-100", Technology = "Lead Acid" };
            ProtSuite.SessionF6Preferences.F6Metadata.BatteryInfos.Add(oInfo);
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional | 32))
            {
                oMainForm.Show();
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
                ((OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Device)).SelectInnerTabPageBySelector(EDeviceTabs.BattParameters);
                Pump();
                BatteryParametersPanel oPanel = (BatteryParametersPanel)oMainForm.CurrentLeaf;
                RelayNameplateAdapter oNameplate = oMainForm.PSDispatcher.Relay.OldNameplates.Relay;
                string sMfr = oNameplate.Manufacturer;
                // the Mfr row's menu button (row 2, column 4), then the maker's model
                oPanel.CellChanged(F6PanelHost.Field<BoundGrid>(oPanel, "grid1"), 2, 4, null, null, null, null, null);
                ToolStripMenuItem oMaker = F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(oPanel, "m_oMenuMakeModel").ShownMenu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Acme");
                oMaker.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "FLA-100").PerformClick();
                Assert.Equal("Acme", oNameplate.Manufacturer);
                Assert.Equal("Lead Acid", oMainForm.PSDispatcher.Relay.StationBattery.Technology);
                oPanel.Undo();
                Assert.Equal(sMfr, oNameplate.Manufacturer);
                oPanel.Redo();
                Assert.Equal("FLA-100", oNameplate.ModelNumber);
            }
            ProtSuite.SessionF6Preferences.F6Metadata.BatteryInfos.Remove(oInfo);
        }

        [Fact]
        public void ElectriciansBatteryManufacturerTypedInItsCellStaysAndUndoPutsBackTheFormer()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional | 32))
            {
                oMainForm.Show();
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
                ((OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Device)).SelectInnerTabPageBySelector(EDeviceTabs.BattParameters);
                Pump();
                BatteryParametersPanel oPanel = (BatteryParametersPanel)oMainForm.CurrentLeaf;
                RelayNameplateAdapter oNameplate = oMainForm.PSDispatcher.Relay.OldNameplates.Relay;
                string sMfr = oNameplate.Manufacturer;
                // the manufacturer typed into its cell (row 2, column 2), then Undo
                Assert.True(PointsHost.Type(F6PanelHost.Field<BoundGrid>(oPanel, "grid1"), 2, 2, "Acme"));
                Assert.Equal("Acme", oNameplate.Manufacturer);
                oPanel.Undo();
                Assert.Equal(sMfr, oNameplate.Manufacturer);
            }
        }

        [Fact]
        public void ElectriciansChargerDeletedWithItsButtonComesBackOnUndo()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional | 32))
            {
                oMainForm.Show();
                oMainForm.PSDispatcher.CreateNewStationBattery(false);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
                ((OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Device)).SelectInnerTabPageBySelector(EDeviceTabs.BattParameters);
                Pump();
                BatteryParametersPanel oPanel = (BatteryParametersPanel)oMainForm.CurrentLeaf;
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "gridChrg");
                System.Collections.Generic.List<ChargerInfo> cChargers = oMainForm.PSDispatcher.Relay.StationBattery.ChargerInfos;
                // the header's add button, the new charger's delete button (row 3, column 7), then Undo
                PointsHost.ClickButton(oGrid, 2, 1);
                ChargerInfo oCharger = Assert.Single(cChargers);
                PointsHost.ClickButton(oGrid, 3, 7);
                Assert.Empty(cChargers);
                oPanel.Undo();
                Pump();

                Assert.Same(oCharger, Assert.Single(cChargers));
                Assert.Equal(3, oGrid.RowCount);
            }
        }
    }
}
