using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.F6.UI;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Grid;
using Obsaro.PSLib.UI;
using Obsaro.Tests.UI;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;
using F6SR = Obsaro.F6.LocalizedStrings.SR;
using PSSR = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The Test Plan tab of the suite's main window: its Edit menu, the plans list and a plan run
    /// on the F6 test-set stand-in.
    /// </summary>
    public class TestPlanTabTests : IDisposable
    {
        private PSMainForm m_oForm;
        private readonly List<string> m_cMessages = new List<string>();
        private readonly Timer m_oAnswer = new Timer { Interval = 200 };
        private bool m_bConfirm;
        private readonly string m_sUserName = DispatcherBase.UserName;
        private readonly string m_sFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ps-plan-" + Guid.NewGuid().ToString("N"));

        public TestPlanTabTests()
        {
            // a message box the window shows is read and closed, as a user would
            m_oAnswer.Tick += (s, e) =>
            {
                foreach (Form oBox in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    m_cMessages.Add((string)oBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oBox));
                    if (m_bConfirm)
                        oBox.Controls.OfType<Button>().First().PerformClick();
                    else
                        oBox.Close();
                }
            };
            m_oAnswer.Start();
            Application.UserAppDataRegistry.DeleteSubKeyTree("InstrumentMRU", false);
            System.IO.Directory.CreateDirectory(m_sFolder);
            OpenWindow(SuiteHost.Professional);
        }

        /// <summary> The suite's window of the edition, on its Test Plan tab. </summary>
        private void OpenWindow(int iFeatures)
        {
            m_oForm = SuiteHost.MainWindow(iFeatures);
            m_oForm.Show();
            // the window's start verifies the instrument on a thread that reports to the
            // instruments panel: it has ended before a test goes on
            Control oVerify = Dispatcher.InstrumentPanel.Controls.Find("btnVerify", true).Single();
            Assert.True(UiHost.PumpUntil(() => oVerify.Enabled, 30000));
            UiHost.Pump(300);
            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.TestPlan));
            UiHost.Pump(200);
        }

        public void Dispose()
        {
            m_oAnswer.Dispose();
            m_oForm.PSDispatcher.ModelNeedsSave = false;
            UiHost.Pump(300);
            m_oForm.Dispose();
            Application.UserAppDataRegistry.DeleteSubKeyTree("InstrumentMRU", false);
            DispatcherBase.UserName = m_sUserName;
            TestPlanBase.SessionF6Preferences.AutoApplyToHistory = true;
            System.IO.Directory.Delete(m_sFolder, true);
        }

        private PSDispatcher Dispatcher { get { return m_oForm.PSDispatcher; } }

        /// <summary> What a run that didn't get on shows: its messages, windows and instrument. </summary>
        private string RunState()
        {
            return string.Format("messages: {0}; running: {1}; windows: {2}; instrument verified/connected: {3}/{4}",
                string.Join(" | ", m_cMessages), Dispatcher.IsTestRunning,
                string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")),
                Dispatcher.InstrumentPanel.IsVerified, Dispatcher.InstrumentPanel.IsConnected);
        }

        /// <summary> The Edit hint button clicked; the items of the menu it shows. </summary>
        private ToolStripItemCollection ClickEdit()
        {
            HintPanelButton oEdit = Controls(m_oForm).OfType<HintPanelButton>().Single(b => b.Visible && b.Text == CysaRo.LocalizedStrings.SR.HintBtn_Edit);
            oEdit.PerformClick();
            return ShownItems("m_oMenuEdit");
        }

        private ToolStripItemCollection ShownItems(string sMenu, Control oOwner = null)
        {
            PopupMenu oMenu = (PopupMenu)(oOwner ?? m_oForm).GetType().GetField(sMenu, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oOwner ?? m_oForm);
            ToolStripItemCollection cItems = oMenu.ShownMenu.Items;
            oMenu.ShownMenu.Close();
            return cItems;
        }

        /// <summary> The Run button's arrow clicked: its menu's item of that text chosen. </summary>
        private void ClickRun(string sItem)
        {
            HintPanelButton oRun = Controls(m_oForm).OfType<HintPanelButton>().Single(b => b.Visible && (EButtonHint)b.Tag == EButtonHint.Run);
            typeof(PSMainForm).GetMethod("ShowHintButtonPopupMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_oForm, new object[] { oRun, EButtonHint.Run });
            ShownItems("m_oMenuRun").OfType<ToolStripMenuItem>().Single(i => i.Text == sItem).PerformClick();
        }

        /// <summary> The Instrument tab set to an F6 on this machine, as the user types it. </summary>
        private void ChooseF6OnThisMachine()
        {
            F6InstrumentPanel oPanel = Dispatcher.InstrumentPanel;
            ((RadioButton)oPanel.Controls.Find("rbF6x", true).Single()).Checked = true;
            ((RadioButton)oPanel.Controls.Find("rbLan", true).Single()).Checked = true;
            long[] aiAddress = SuiteHost.TestSetAddress.Split('.').Select(long.Parse).ToArray();
            for (int i = 0; i < 4; i++)
                ((IntegerTextBox)oPanel.Controls.Find("ip" + (i + 1), true).Single()).IntegerValue = aiAddress[i];
        }

        /// <summary> The Edit menu's item at the path of texts clicked. </summary>
        private void ClickEdit(params string[] asPath)
        {
            ToolStripItemCollection cItems = ClickEdit();
            ToolStripMenuItem oItem = null;
            foreach (string sText in asPath)
            {
                oItem = cItems.OfType<ToolStripMenuItem>().Single(i => i.Text == sText);
                cItems = oItem.DropDownItems;
            }
            Assert.True(oItem.Enabled);
            oItem.PerformClick();
            UiHost.Pump(100);
        }

        private static IEnumerable<Control> Controls(Control oParent)
        {
            foreach (Control o in oParent.Controls)
            {
                yield return o;
                foreach (Control oChild in Controls(o))
                    yield return oChild;
            }
        }

        [Fact]
        public void TheEditMenuOfTheStepsOffersTheStepActions()
        {
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);

            List<string> cShown = ClickEdit().OfType<ToolStripMenuItem>().Select(i => i.Text).ToList();

            Assert.Contains(F6SR.MenuTestCopy, cShown);
            Assert.Contains(F6SR.EItemMove_Down_Test, cShown);
            Assert.DoesNotContain(F6SR.MenuNewPlan, cShown);
            Assert.DoesNotContain(F6SR.MenuNewStaBattery, cShown);
        }

        [Fact]
        public void StepsAndPlansAreCopiedAndPastedFromTheEditMenu()
        {
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);

            ClickEdit(F6SR.AddTestMenu_AppendCopy, F6SR.Menu_ExcludeResults);
            ClickEdit(F6SR.MenuTestCopy);
            ClickEdit(F6SR.AddTestMenu_AppendClipboard, F6SR.Menu_IncludeResults);
            ClickEdit(F6SR.EItemMove_Up_Test);

            Assert.Equal(3, Dispatcher.TestPlan.Tests.Count);
            Assert.Equal(1, Dispatcher.TestPlan.SelectedTestIndex);
            Assert.All(Dispatcher.TestPlan.Tests, t => Assert.IsType<DocumentsStep>(t));

            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Device));
            UiHost.Pump(200);
            ClickEdit(F6SR.MenuPlanCopy);
            ClickEdit(F6SR.AddPlanMenu_AppendClipboard, F6SR.Menu_IncludeResults);

            Assert.Equal(2, Dispatcher.Relay.IOHelper.TestPlanCount);
            Assert.Equal(3, Dispatcher.TestPlan.Tests.Count);
            Assert.Equal(1, Dispatcher.Relay.IOHelper.TestPlanIndexOf(Dispatcher.TestPlan));
        }

        [Fact]
        public void ThePlanRunsFromTheTestPlanTabShowingEachStepItRuns()
        {
            ChooseF6OnThisMachine();
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
            TestProgressForm oProgress = null;
            List<string> cShown = new List<string>();

            ClickRun(F6SR.ETestRunOptions_AutoRunTop_Menu);
            // each document step waits for the user's Continue on the progress window
            for (int i = 0; i < 2; i++)
            {
                Button oContinue = null;
                Assert.True(UiHost.PumpUntil(() => (oContinue = Application.OpenForms.OfType<TestProgressForm>().SelectMany(f => Controls(f)).OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == PSSR.BtnContinue)) != null, 60000), RunState());
                oProgress = (TestProgressForm)oContinue.FindForm();
                cShown.Add(oProgress.Title);
                oContinue.PerformClick();
                UiHost.PumpUntil(() => !oContinue.Visible, 5000);
            }
            Assert.True(UiHost.PumpUntil(() => !Dispatcher.IsTestRunning, 60000), RunState());

            Assert.Empty(m_cMessages);
            Assert.Equal(Dispatcher.TestPlan.Tests.Select(t => t.Label), cShown);
            Assert.All(Dispatcher.TestPlan.Tests, t => Assert.True(((DocumentsStep)t).HasAnyResults));
        }

        /// <summary>
        /// A document step added to the plan and run on the set, its Continue pressed.
        /// </summary>
        private void RunADocumentStep()
        {
            ChooseF6OnThisMachine();
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
            ClickRun(F6SR.ETestRunOptions_AutoRunTop_Menu);
            Button oContinue = null;
            Assert.True(UiHost.PumpUntil(() => (oContinue = Application.OpenForms.OfType<TestProgressForm>().SelectMany(f => Controls(f)).OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == PSSR.BtnContinue)) != null, 60000), RunState());
            oContinue.PerformClick();
            Assert.True(UiHost.PumpUntil(() => !Dispatcher.IsTestRunning, 60000), RunState());
        }

        [Fact]
        public void AStepRunAndPastedExcludingResultsHasNoRuns()
        {
            RunADocumentStep();

            ClickEdit(F6SR.MenuTestCopy);
            ClickEdit(F6SR.AddTestMenu_AppendClipboard, F6SR.Menu_ExcludeResults);

            Assert.True(((DocumentsStep)Dispatcher.TestPlan.Tests[0]).HasAnyResults);
            Assert.False(((DocumentsStep)Dispatcher.TestPlan.Tests[1]).HasAnyResults);
        }

        [Fact]
        public void AStepTheValidatorRefusesEndsThePlanRunWithTheRefusalShown()
        {
            ChooseF6OnThisMachine();
            // a response test with no action source: the plan is broken
            Dispatcher.InsertTests(EPSTestStepType.ResponseTest, -1);
            Dispatcher.InsertTests(EPSTestStepType.BatteryStep, -1);
            Dispatcher.SelectTestAt(0, true);

            ClickRun(F6SR.ETestRunOptions_AutoRunTop_Menu);
            Assert.True(UiHost.PumpUntil(() => m_cMessages.Count > 0 && !Dispatcher.IsTestRunning, 60000), RunState());

            Assert.Contains(Obsaro.F6.Validation.Messages.SR.EValidationMessages_NoActionSourceDefined, m_cMessages.Single());
            Assert.False(((GenericResponseTest)Dispatcher.TestPlan.Tests[0]).HasAnyResults);
        }

        [Fact]
        public void TheNavigatorGoesFromAStepsRecordingTabToADocumentStep()
        {
            Dispatcher.InsertTests(EPSTestStepType.ResponseTest, -1);
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
            Dispatcher.SelectTestAt(0, true);
            Assert.NotNull(m_oForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Recording, true, true));
            UiHost.Pump(200);

            Controls(m_oForm).OfType<TestNavigator>().Single().Controls.Find("btnNext", false).OfType<Button>().Single().PerformClick();
            UiHost.Pump(300);

            Assert.IsType<DocumentsStep>(Dispatcher.Test);
            Assert.Empty(m_cMessages);
        }

        [Fact]
        public void APlanIsRemovedFromThePlansListOnceTheUserConfirms()
        {
            Dispatcher.HandleEditAction(null, EEditHint.AppendNewPlan);
            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Device));
            UiHost.Pump(200);
            TestPlansPanel oPlans = (TestPlansPanel)m_oForm.CurrentLeaf;
            BoundGrid oGrid = (BoundGrid)oPlans.Controls.Find("gridPlans", true).Single();
            TestPlanDescriptor oFirst = (TestPlanDescriptor)oGrid[4, 0].Tag;
            m_bConfirm = true;

            // the first plan's remove button (its row, column 18)
            oPlans.CellChanged(oGrid, 4, 18, oFirst, "DeletePlan", 0, null, null);
            UiHost.Pump(300);

            Assert.Single(m_cMessages);
            Assert.Equal(1, Dispatcher.Relay.IOHelper.TestPlanCount);
            Assert.DoesNotContain(oFirst, Dispatcher.Relay.IOHelper.GetTestPlanDescriptors());
            Assert.Equal(4, oGrid.RowCount);
        }

        [Fact]
        public void ARunStepsRowInTheResultsHistoryTakesTheInvisibleRunColumnsWithItsCommentCellEditable()
        {
            RunADocumentStep();
            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Results));
            UiHost.Pump(300);
            GridControlBase oGrid = Controls(m_oForm).OfType<HistoryBrowserGrid>().Where(c => c.Visible).SelectMany(h => h.Controls.Find("gridSummary", true)).OfType<GridControlBase>().First();

            // the run's row (7): run, status and operator in the columns' Invisible style, the comment cell editable
            Assert.Equal(7, oGrid.RowCount);
            Assert.All(new[] { 2, 3, 5 }, c => Assert.Equal("Invisible", oGrid.Model[7, c].BaseStyle));
            Assert.Equal(((DocumentsStep)Dispatcher.TestPlan.Tests[0]).TestRuns[0].TimestampString_Local, oGrid.Model[7, 2].FormattedText);
            Assert.Equal("TextBox", oGrid.Model[7, 6].CellType);
            Assert.Equal("ColumnHeader2", oGrid.Model[2, 2].BaseStyle);
        }

        /// <summary> An external program step that passes or fails as its program ends. </summary>
        private ExternStep AddProgramStep()
        {
            Dispatcher.InsertTests(EPSTestStepType.ExternalProgram, -1);
            ExternStep oStep = (ExternStep)Dispatcher.Test;
            oStep.OnCompletion = ECompletion.ExitCode;
            return oStep;
        }

        /// <summary> The plan run from the top by the user signed in as sUser, its programs sProgram ("true" passes). </summary>
        private void RunAs(string sUser, string sProgram)
        {
            DispatcherBase.UserName = sUser;
            foreach (ExternStep oStep in Dispatcher.TestPlan.Tests.OfType<ExternStep>())
                oStep.ExePath = sProgram;
            ClickRun(F6SR.ETestRunOptions_AutoRunTop_Menu);
            Assert.True(UiHost.PumpUntil(() => !Dispatcher.IsTestRunning, 60000), RunState());
        }

        private static string[] Operators(HistorizedTestBase oTest)
        {
            return oTest.TestRuns.Select(r => r.InstrumentInfo.Operator).ToArray();
        }

        [Fact]
        public void ClearResultsKeepLatestPassOfThisTestLeavesItsPassedRunSavedAndClearAllOfAllPlansNone()
        {
            ChooseF6OnThisMachine();
            ExternStep oStep = AddProgramStep();
            RunAs("alice", "true");
            RunAs("bob", "false");
            Assert.Equal(new[] { "bob", "alice" }, Operators(oStep));
            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Details));
            UiHost.Pump(300);

            ClickEdit(F6SR.Menu_ClearResults, F6SR.Menu_ThisTest, F6SR.Menu_ClearKeepLatestPass);

            Assert.Equal(new[] { "alice" }, Operators(oStep));
            Assert.Equal(Obsaro.Infrastructure.EPassFail.Pass, oStep.TestRuns[0].TestStatus);
            string sPath = System.IO.Path.Combine(m_sFolder, "relay.psx");
            Dispatcher.Relay.IOHelper.SaveRelay(sPath, false, false, false);
            Relay oSaved = RelayIOHelper.OpenRelayFile(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(sPath)));
            Assert.Equal(new[] { "alice" }, Operators((ExternStep)oSaved.IOHelper.OpenTestPlanAt(0).Tests[0]));

            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Device));
            UiHost.Pump(200);
            ClickEdit(F6SR.Menu_ClearResults, F6SR.Menu_AllPlans, F6SR.Menu_ClearAll);
            Assert.Empty(oStep.TestRuns);
        }

        [Fact]
        public void AllInterimResultsAreAppliedThenClearedFromTheEditMenu()
        {
            ChooseF6OnThisMachine();
            TestPlanBase.SessionF6Preferences.AutoApplyToHistory = false;
            ExternStep[] aoSteps = { AddProgramStep(), AddProgramStep() };
            RunAs("alice", "true");
            Assert.All(aoSteps, o => Assert.True(o.HasInterimTestRun));

            ClickEdit(F6SR.Menu_ApplyAllInterimResults);
            Assert.All(aoSteps, o => Assert.False(o.HasInterimTestRun));
            RunAs("bob", "true");
            ClickEdit(F6SR.Menu_ClearAllInterimResults);

            Assert.All(aoSteps, o => Assert.False(o.HasInterimTestRun));
            Assert.All(aoSteps, o => Assert.Equal(new[] { "alice" }, Operators(o)));
        }

        [Fact]
        public void ClearResultsByUserDropsThatOperatorsRunsOnly()
        {
            // the Belravel admin edition (Admin 2, BELRAVEL 8) offers the operators of the relay file
            m_oForm.Dispose();
            OpenWindow(SuiteHost.Professional | 2 | 8);
            ChooseF6OnThisMachine();
            ExternStep oStep = AddProgramStep();
            RunAs("alice", "true");
            RunAs("bob", "true");
            Dispatcher.Relay.IOHelper.SaveRelay(System.IO.Path.Combine(m_sFolder, "relay.psx"), false, false, false);

            ClickEdit(F6SR.MenuClearResultsByUser, "alice");

            Assert.Equal(new[] { "bob" }, Operators(oStep));
        }

        [Fact]
        public void APlaybackStepsRecordReplacedFromTheEditMenuIsPlottedAndPlayedWithItsStatesKept()
        {
            PlaybackHarmonicsTests.OpenInFileDialog(() => Dispatcher.InsertTests(EPlaybackFile.Comtrade, -1), PlaybackHarmonicsTests.WriteRecord(m_sFolder));
            Dispatcher.NotifyModelChanged(true);
            TransientPlaybackTest oTest = (TransientPlaybackTest)Dispatcher.Test;
            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Details));
            PlotSignalsEditingPanel oPlot = (PlotSignalsEditingPanel)m_oForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ETransTabs.ComtradePlots, true);
            UiHost.Pump(300);

            Assert.Equal(6, oPlot.SignalControl.PlotModel.MaxSampleCount);

            PlaybackHarmonicsTests.OpenInFileDialog(() => ClickEdit(F6SR.Menu_ReplaceComtrade), PlaybackHarmonicsTests.WriteRecord(m_sFolder, "NEW", 12));
            UiHost.Pump(300);

            Assert.Equal(12, oTest.Comtrade.ComtradeHeader.SampleCount);
            Assert.Same(oTest.Comtrade.AnalogChannels.Single(), oTest.FindSourceByChannelID("VA").WaveformProvider);
            Assert.Equal(3, oTest.States.Count);
            Assert.Equal(12, oPlot.SignalControl.PlotModel.MaxSampleCount);
        }

        [Fact]
        public void AStepCopiedExcludingResultsHoldsNoRunOfAnotherOperator()
        {
            ChooseF6OnThisMachine();
            AddProgramStep();
            RunAs("alice", "true");
            DispatcherBase.UserName = "bob";

            ClickEdit(F6SR.AddTestMenu_AppendCopy, F6SR.Menu_ExcludeResults);

            Assert.Single(((ExternStep)Dispatcher.TestPlan.Tests[0]).TestRuns);
            Assert.False(Dispatcher.TestPlan.Tests[1].HasAnyResults);
        }

        [Fact]
        public void AStepAddedFromTheStepsGridsCornerGoesInFirstAndFromAStepsRowAfterThatStep()
        {
            for (int i = 0; i < 3; i++)
                Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
            Dispatcher.NotifyModelChanged(true);
            UiHost.Pump(200);

            // the add button of the header corner (row 3), of step 2's row (row 5), then of the last
            // step's row (row 8), Response test chosen
            foreach (int ixRow in new[] { 3, 5, 8 })
            {
                BoundGrid oGrid = (BoundGrid)typeof(TestStepsPanel).GetField("gridSteps", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_oForm.CurrentLeaf);
                typeof(GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { ixRow, 2, 0 });
                ShownItems("m_oMenuAddTest", m_oForm.CurrentLeaf).OfType<ToolStripMenuItem>().Single(i => i.Text == Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EPSTestStepType), EPSTestStepType.ResponseTest)).PerformClick();
                UiHost.Pump(200);
            }

            Assert.Equal(new[] { typeof(GenericResponseTest), typeof(DocumentsStep), typeof(GenericResponseTest), typeof(DocumentsStep), typeof(DocumentsStep), typeof(GenericResponseTest) }, Dispatcher.TestPlan.Tests.Select(t => t.GetType()));
        }

        [Fact]
        public void ABatteryStepDroppedFromTheStepsGridComesBackOnUndo()
        {
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
            Dispatcher.InsertTests(EPSTestStepType.BatteryStep, -1);
            Dispatcher.NotifyModelChanged(true);
            UiHost.Pump(200);
            TestStepsPanel oPanel = (TestStepsPanel)m_oForm.CurrentLeaf;
            BoundGrid oGrid = (BoundGrid)typeof(TestStepsPanel).GetField("gridSteps", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPanel);
            m_bConfirm = true;

            // the battery step's drop button (its row 5, column 16), then Undo
            oPanel.CellChanged(oGrid, 5, 16, null, "DropTest", 1, null, null);
            UiHost.Pump(200);
            Assert.Single(Dispatcher.TestPlan.Tests);
            oPanel.Undo();
            UiHost.Pump(200);

            Assert.Equal(new[] { typeof(DocumentsStep), typeof(BatteryStep) }, Dispatcher.TestPlan.Tests.Select(t => t.GetType()));
        }
    }
}
