using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.F6.UI;
using Obsaro.PSLib.UI;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The suite's control panel driving this run's F6 stand-in from the main window's control panel tab.
    /// </summary>
    public class ControlPanelTests
    {
        /// <summary>
        /// The main window on its control panel tab, the panel's sources set to a balanced load: 67 V at 0, -120,
        /// 120° and 5 A at -30, -150, 90°.
        /// </summary>
        private static ControlPanelOverview OpenControlPanel(PSMainForm oForm)
        {
            oForm.Show();
            ControlPanelOverview oPanel = (ControlPanelOverview)oForm.FindInnerTabPanelBySelectors(EPSMainTabs.StandaloneControlPanel, ECommonInnerTabs.Overview, true, true);
            ControlPanelStep oCP = oForm.PSDispatcher.Relay.StandaloneCPTest;
            double[] adPhase = { 0, -120, 120, -30, -150, 90 };
            for (int ix = 0; ix < 6; ix++)
            {
                oCP.SourceInfos[ix].Amplitude.CurrentValue = ix < 3 ? 67 : 5;
                oCP.SourceInfos[ix].Phase.CurrentValue = adPhase[ix];
            }
            UiHost.Pump(300);
            return oPanel;
        }

        /// <summary>Runs fnAct, closing the message boxes it shows; gives their texts.</summary>
        private static List<string> Messages(Action fnAct)
        {
            List<string> cMessages = new List<string>();
            Timer oUser = new Timer { Interval = 200 };
            oUser.Tick += (s, e) =>
            {
                foreach (Form oBox in Application.OpenForms.OfType<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    cMessages.Add(MessageText(oBox));
                    oBox.Close();
                }
            };
            oUser.Start();
            try
            {
                fnAct();
            }
            finally
            {
                oUser.Dispose();
            }
            return cMessages;
        }

        private static string MessageText(Form oBox)
        {
            return oBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oBox) as string;
        }

        /// <summary>A file of tests/Data/PSLib for the f6xImport stand-in (stubs/F6xImport).</summary>
        private static string F6xFile(string sName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PSLib", sName);
        }

        /// <summary>
        /// The step ControlPanel.f6x gives: VA 67 V at 0°, VB 67 V at -120°, IA 5 A at -30°, the trigger Trip on
        /// input 1 and a timer it starts.
        /// </summary>
        private static void AssertControlPanelF6x(ControlPanelStep oStep)
        {
            Assert.Equal(new[] { "VA", "VB", "IA" }, oStep.Sources.Select(o => o.ChannelID));
            Assert.Equal(new[] { 67.0, 67, 5 }, oStep.SourceInfos.Select(o => o.Amplitude.CurrentValue));
            Assert.Equal(new[] { 0.0, -120, -30 }, oStep.SourceInfos.Select(o => o.Phase.CurrentValue));
            CPSimpleTrigger oTrip = (CPSimpleTrigger)oStep.Triggers.Single();
            Assert.Equal("Trip", oTrip.Label);
            Assert.Same(oStep.WiredInputs[0], oTrip.Trigger.Input);
            Assert.Same(oTrip, ((CPTriggerEvent)((CPTimer)oStep.Timers.Single()).StartEvent).Trigger);
        }

        [Fact]
        public void TheControlPanelConnectsTurnsTheOutputOnAndOffAndReadsTheStatus()
        {
            using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                ControlPanelOverview oPanel = OpenControlPanel(oForm);
                ControlPanelStep oCP = oForm.PSDispatcher.Relay.StandaloneCPTest;

                Assert.Empty(Messages(() => oPanel.Connect()));
                Assert.True(oCP.IsConnected);
                // the set's reply to the configuration: the sources as configured, off after the full reset
                Assert.Equal(-120, oCP.SourceInfos[1].Phase.CurrentValue, 6);
                Assert.False(oCP.SourceInfos[0].SourceEnabled);

                for (int ix = 0; ix < 6; ix++)
                    oCP.InstrumentSetSourceEnabled(ix, true);
                oPanel.ToggleSystemOut();
                // the polled status keeps the output on, no timer running (nothing is wired to the inputs)
                UiHost.Pump(1000);
                Assert.True(oPanel.IsSystemOutOn);
                Assert.True(oCP.SourceInfos.All(o => o.SourceEnabled));
                Assert.Equal(EPtTimerStatus.Reset, oCP.TimingState);
                oPanel.ToggleSystemOut();
                UiHost.Pump(1000);
                Assert.False(oPanel.IsSystemOutOn);

                oPanel.Disconnect();
                Assert.False(oCP.IsConnected);
            }
        }

        [Fact]
        public void AConnectTheTestSetRefusesGivesTheWindowBack()
        {
            using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                ControlPanelOverview oPanel = OpenControlPanel(oForm);
                // once the panel's progress shows (the set checked), the set's replies go astray
                F6TestSet.F6TestSetServer oSet = (F6TestSet.F6TestSetServer)typeof(SuiteHost).GetField("s_oTestSet", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Control oProgress = (Control)typeof(ControlPanelOverview).GetField("m_oProgressAddIn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPanel);
                EventHandler fnAstray = delegate { oSet.EchoOffset = 1; };
                oProgress.ParentChanged += fnAstray;
                List<string> cMessages;
                try
                {
                    cMessages = Messages(() => oPanel.Connect());
                }
                finally
                {
                    oProgress.ParentChanged -= fnAstray;
                    oSet.EchoOffset = 0;
                }

                Assert.NotEmpty(cMessages);
                Assert.False(oForm.PSDispatcher.Relay.StandaloneCPTest.IsConnected);
                // the outer tabs and the Import/Save/Connect bar are back
                Assert.True(oForm.IsUIEnabled);
                Assert.True(((OuterTabPanelBase)oForm.FindOuterTabPanelBySelector(EPSMainTabs.StandaloneControlPanel)).HintPanelEnabled);
            }
        }

        [Fact]
        public void EachSessionsStopEndsIt()
        {
            using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                ControlPanelOverview oPanel = OpenControlPanel(oForm);
                for (int i = 0; i < 2; i++)
                {
                    Assert.Empty(Messages(() => oPanel.Connect()));
                    // the progress panel's Stop, as the user presses it
                    Application.OpenForms.OfType<TestProgressForm>().Single(f => f.Owner == oForm).Button.PerformClick();
                    UiHost.Pump(300);
                    Assert.False(oForm.PSDispatcher.Relay.StandaloneCPTest.IsConnected);
                    Assert.True(oForm.IsUIEnabled);
                }
            }
        }

        [Fact]
        public void MeteringTickedButNotSetUpReadsTheMeterWhileConnected()
        {
            using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                ControlPanelOverview oPanel = OpenControlPanel(oForm);
                ControlPanelStep oCP = oForm.PSDispatcher.Relay.StandaloneCPTest;
                ((CheckBox)typeof(ControlPanelOverview).GetField("chkMeteringEnabled", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPanel)).Checked = true;

                Assert.Empty(Messages(() => oPanel.Connect()));
                // the polled meter reading (the stand-in's meter reads 0) is shown and the session stays open
                Assert.Empty(Messages(() => UiHost.Pump(1500)));
                Assert.True(oCP.IsConnected);
                BoundGrid oMetering = (BoundGrid)typeof(ControlPanelOverview).GetField("gridMetering", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPanel);
                Assert.StartsWith("0.0000", oMetering[1, 8].Text);

                oPanel.Disconnect();
                Assert.False(oCP.IsConnected);
            }
        }

        [Fact]
        public void AControlPanelStepAddedToThePlanRunsAtTheRelaysFrequency()
        {
            using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                oForm.PSDispatcher.Relay.NominalFrequency.CurrentValue = 50;
                // the steps grid's add-step menu: Instrument group > Control panel > empty
                oForm.PSDispatcher.InsertTests(ECreateCPTest.Empty, -1);

                ControlPanelStep oStep = (ControlPanelStep)oForm.PSDispatcher.Test;
                Assert.Equal(50, oStep.BaseFrequency.CurrentValue);
                Assert.All(oStep.SourceInfos, o => Assert.Equal(50, o.Frequency.CurrentValue));
            }
        }

        [Fact]
        public void TheMeteringTabShowsTheTransducersResponseAndSettleTimes()
        {
            using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                ControlPanelOverview oPanel = OpenControlPanel(oForm);
                ((CheckBox)typeof(ControlPanelOverview).GetField("chkMeteringEnabled", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPanel)).Checked = true;
                Control oSetup = oForm.FindInnerTabPanelBySelectors(EPSMainTabs.StandaloneControlPanel, EControlPanelTabs.Metering, true, true);
                UiHost.Pump(300);

                // the relay's transducer: 0.5 s to respond, 1.5 s to settle (an analog meter's rows 6 and 7)
                BoundGrid oGrid = (BoundGrid)typeof(ControlPanelMeterSetupPanel).GetField("grid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oSetup);
                Assert.Equal("500", oGrid[6, 2].Text);
                Assert.Equal("1500", oGrid[7, 2].Text);
            }
        }

        [Fact]
        public void TheOverviewShowsThePulseDurationInMilliseconds()
        {
            using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                ControlPanelOverview oPanel = OpenControlPanel(oForm);
                // the step/ramp/pulse grid's pulse duration: the panel's 100 ms, which its Pulse lasts
                BoundGrid oGrid = (BoundGrid)typeof(ControlPanelOverview).GetField("gridStepRampPulse", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPanel);
                Assert.Equal("100", oGrid[6, 2].Text);
            }
        }

        [Fact]
        public void ThePanelButtonsOfAProgressPanelMadeWithAClickHandlerReportTheirClicks()
        {
            List<object> cClicked = new List<object>();
            TestProgressAddInCP oAddIn = new TestProgressAddInCP((s, e) => cClicked.Add(s));
            using (Form oForm = UiHost.Host(oAddIn, "Control panel progress", new System.Drawing.Size(340, 160)))
            {
                oForm.Show();
                UiHost.Pump(200);
                oAddIn.btnSystemOut.PerformClick();
                oAddIn.btnPulse.PerformClick();
                oAddIn.btnStopAll.PerformClick();
                Assert.Equal(new object[] { oAddIn.btnSystemOut, oAddIn.btnPulse, oAddIn.btnStopAll }, cClicked);
            }
        }

        [Fact]
        public void AControlPanelFileImportedFromTheAddStepMenuIsAddedToThePlan()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "cp-" + Guid.NewGuid().ToString("N") + ".cpx");
            new Obsaro.Tests.Licensing.DialogDriver().On("DialogForm", RelayTabTests.FileDialogAnswer(sFile)).On("DialogForm", RelayTabTests.FileDialogAnswer(sFile)).Run(() =>
            {
                using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    ControlPanelStep oCP = oForm.PSDispatcher.Relay.StandaloneCPTest;
                    oCP.SourceInfos[0].Amplitude.CurrentValue = 67;
                    oForm.PSDispatcher.SaveAsPsCpxFile(oCP);
                    // the steps grid's add-step menu: Control panel > import a suite control panel file
                    oForm.PSDispatcher.InsertTests(ECPFile.PSCP, -1);
                    Assert.Equal(67, ((ControlPanelStep)oForm.PSDispatcher.Test).SourceInfos[0].Amplitude.CurrentValue);
                }
                return true;
            });
            File.Delete(sFile);
        }

        [Fact]
        public void AnF6xFileImportedFromTheAddStepMenuIsAddedToThePlanAndAMalformedOneFails()
        {
            string sMessage = null;
            new Obsaro.Tests.Licensing.DialogDriver().On("DialogForm", RelayTabTests.FileDialogAnswer(F6xFile("ControlPanel.f6x")))
                .On("DialogForm", RelayTabTests.FileDialogAnswer(F6xFile("Malformed.f6x")))
                .On("MessageBoxForm", f => { sMessage = MessageText(f); f.Close(); }).Run(() =>
            {
                using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    // the steps grid's add-step menu: Control panel > CPF 6 x
                    oForm.PSDispatcher.InsertTests(ECPFile.F6x, -1);
                    AssertControlPanelF6x((ControlPanelStep)oForm.PSDispatcher.Test);
                    int cTests = oForm.PSDispatcher.TestPlan.Tests.Count;
                    oForm.PSDispatcher.InsertTests(ECPFile.F6x, -1);
                    Assert.Equal(cTests, oForm.PSDispatcher.TestPlan.Tests.Count);
                }
                return true;
            });
            Assert.Equal(Obsaro.PSLib.LocalizedStrings.SR.CPImportFailed, sMessage);
        }

        [Fact]
        public void AnF6xFileImportedFromTheControlPanelTabIsItsControlPanel()
        {
            new Obsaro.Tests.Licensing.DialogDriver().On("DialogForm", RelayTabTests.FileDialogAnswer(F6xFile("ControlPanel.f6x"))).Run(() =>
            {
                using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    // the control panel tab's Import > f6x
                    OpenControlPanel(oForm).hintButton_Clicked(new Button { Tag = "IMPORTF6x" }, EventArgs.Empty);
                    AssertControlPanelF6x(oForm.PSDispatcher.Relay.StandaloneCPTest);
                }
                return true;
            });
        }

        [Fact]
        public void TheTimersTabShowsAnImportedTriggersInputAndAnotherChosenFromItsMenu()
        {
            new Obsaro.Tests.Licensing.DialogDriver().On("DialogForm", RelayTabTests.FileDialogAnswer(F6xFile("ControlPanel.f6x"))).Run(() =>
            {
                using (PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    OpenControlPanel(oForm).hintButton_Clicked(new Button { Tag = "IMPORTF6x" }, EventArgs.Empty);
                    ControlPanelStep oCP = oForm.PSDispatcher.Relay.StandaloneCPTest;
                    Control oTimers = oForm.FindInnerTabPanelBySelectors(EPSMainTabs.StandaloneControlPanel, ECommonInnerTabs.Timers, true, true);
                    UiHost.Pump(300);
                    BoundGrid oGrid = F6UI.F6PanelHost.Field<BoundGrid>(oTimers, "gridTriggers");
                    Assert.Equal(oCP.WiredInputs[0].ChannelID, oGrid[3, 5].CellValue);
                    // the Input cell's popup menu: Simple > input 2
                    oGrid.CurrentCell.MoveTo(3, 5);
                    ((GridCellBinding)oGrid[3, 5].Tag).DropDown(0, 0);
                    ((ToolStripMenuItem)F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(oTimers, "m_oTriggerTypeMenu").ShownMenu.Items[0]).DropDownItems[1].PerformClick();
                    UiHost.Pump(300);
                    Assert.Equal(oCP.WiredInputs[1].ChannelID, oGrid[3, 5].CellValue);
                }
                return true;
            });
        }
    }
}
