using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using F6TestSet;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.PSLib.UI;
using Obsaro.Tests.UI;
using Syncfusion.Windows.Forms.Tools;
using Xunit;
using F6SR = Obsaro.F6.LocalizedStrings.SR;
using PSSR = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// Test plans in the suite's main window: a plan added from the edit actions, one built by the
    /// test-plan wizard, and the plan run on the F6 test-set stand-in from the dispatcher.
    /// </summary>
    public class TestPlanRunTests : IDisposable
    {
        private readonly PSMainForm m_oForm;
        private readonly List<string> m_cMessages = new List<string>();
        private readonly Timer m_oAnswer = new Timer { Interval = 200 };
        // the wizard's "save model?" prompts seen, the only question with Yes, No and Cancel; the first one cancelled if set
        private int m_cSavePrompts;
        private bool m_bCancelTheFirstSavePrompt;

        public TestPlanRunTests()
        {
            // the message boxes the window shows are read and closed, a question answered No (the wizard's
            // "save model?" at Finish after a change on its pages), as a user would
            m_oAnswer.Tick += (s, e) =>
            {
                foreach (Form oBox in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    m_cMessages.Add(oBox.Text + ":" + string.Join("|", oBox.Controls.Cast<Control>().Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t))));
                    bool bCancel = oBox.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "Cancel") && m_cSavePrompts++ == 0 && m_bCancelTheFirstSavePrompt;
                    Button oNo = oBox.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == (bCancel ? "Cancel" : "No"));
                    if (oNo != null) oNo.PerformClick(); else oBox.Close();
                }
            };
            m_oAnswer.Start();
            // (the first start's library notices are among them); no sets remembered from before
            Application.UserAppDataRegistry.DeleteSubKeyTree("InstrumentMRU", false);
            m_oForm = SuiteHost.MainWindow(SuiteHost.Professional);
            m_cMessages.Clear();
        }

        public void Dispose()
        {
            m_oAnswer.Dispose();
            m_oForm.PSDispatcher.ModelNeedsSave = false;
            // disposed, not closed: closing the last window brings up the launcher
            SuiteHost.WindowWorkEnded(m_oForm);
            m_oForm.Dispose();
            Application.UserAppDataRegistry.DeleteSubKeyTree("InstrumentMRU", false);
        }

        private PSDispatcher Dispatcher { get { return m_oForm.PSDispatcher; } }

        private static T Find<T>(Control oParent, string sName) where T : Control
        {
            return (T)oParent.Controls.Find(sName, true).Single();
        }

        /// <summary> The Instrument tab set to an F6 on this machine, as the user types it. </summary>
        [Fact]
        public void APlanAppendedFromTheEditActionsBecomesTheOpenPlan()
        {
            Dispatcher.HandleEditAction(null, EEditHint.AppendNewPlan);

            Assert.Equal(2, Dispatcher.Relay.IOHelper.TestPlanCount);
            Assert.Equal(1, Dispatcher.Relay.IOHelper.TestPlanIndexOf(Dispatcher.TestPlan));
        }

        /// <summary>The first characteristic of the IEC family menu, found as a user opens its submenus.</summary>
        private static Syncfusion.Windows.Forms.Tools.XPMenus.BarItem FirstCharacteristic(Syncfusion.Windows.Forms.Tools.XPMenus.BarItem oItem)
        {
            if (oItem.Tag is TimeCharacteristic && ((TimeCharacteristic)oItem.Tag).IsInFamily("IEC"))
                return oItem;
            Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem oParent = oItem as Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem;
            return oParent == null ? null : oParent.Items.Cast<Syncfusion.Windows.Forms.Tools.XPMenus.BarItem>().Select(FirstCharacteristic).FirstOrDefault(o => o != null);
        }

        [Fact]
        public void TheAdvancedWizardsFinishAddsItsOvercurrentPlanToTheRelay()
        {
            Dictionary<string, string> cPickedTests = new Dictionary<string, string> { { "wpOvTestMethods", "TIMEV" }, { "wpOfTestMethods", "TFRPLT" }, { "wpUfTestMethods", "TIMEF" } };
            string sTimeDial = null, sCharacteristic = null, sExpected = null, sOfExpected = null, sFrequencyCurves = null, sFrequencyDelays = null, sSingleTimes = null, sUvUnits = null, sMethods = null, sUfGroup = null;
            // its own start (the overcurrent function of its demo model), the voltage and frequency functions ticked too, taken to the end
            Form oWizardSeen = FinishTheAdvancedWizard(
                oModel => oModel.IncludeOvElements = oModel.IncludeUvElements = oModel.IncludeOfElements = oModel.IncludeUfElements = true,
                oSteps =>
                {
                    // the frequency inverse-time elements' pages: the curve row of their grids
                    if (oSteps.SelectedWizardPage.Name == "wpOfDetailsInverse" || oSteps.SelectedWizardPage.Name == "wpUfDetailsInverse")
                        sFrequencyCurves += ShownPageGrid(oSteps)[6, 2].Text + ";";
                    // the frequency definite-time elements' pages: the setting and delay rows of their grids
                    if (oSteps.SelectedWizardPage.Name == "wpOfDetailsDefinite" || oSteps.SelectedWizardPage.Name == "wpUfDetailsDefinite")
                    {
                        Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
                        sFrequencyDelays += oGrid[3, 2].Text + "," + oGrid[5, 2].Text + ";";
                    }
                    // the overvoltage, overfrequency and underfrequency test methods pages: the first element, each group's pickup,
                    // then timing tests; the last group's first timing test picked from its list (TIMEV, TFRPLT, TIMEF)
                    if (cPickedTests.ContainsKey(oSteps.SelectedWizardPage.Name))
                    {
                        Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
                        List<int> cRows = Enumerable.Range(2, oGrid.RowCount - 1).Where(r => oGrid[r, 5].Text != "").ToList();
                        sMethods += oGrid[cRows[0], 2].Text + ":" + string.Join(",", cRows.Select(r => oGrid[r, 5].Text)) + ";";
                        oGrid.CurrentCell.MoveTo(cRows[cRows.Count - 2], 5);
                        oGrid.CurrentCell.BeginEdit();
                        ComboBox oTests = (ComboBox)oGrid.CurrentCell.Renderer.Control;
                        oTests.SelectedIndex = oTests.FindStringExact(cPickedTests[oSteps.SelectedWizardPage.Name]);
                        oGrid.CurrentCell.Deactivate(false);
                    }
                    // the underfrequency groups page: its group's element type, then its Enabled box clicked twice
                    if (oSteps.SelectedWizardPage.Name == "wpUfGroupDetails")
                    {
                        Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
                        global::Obsaro.F6.Model.Wizard.WizGroupBase oGroup = (global::Obsaro.F6.Model.Wizard.WizGroupBase)oGrid[4, 0].Tag;
                        sUfGroup = oGrid[4, 1].CellType + " " + oGrid[4, 1].Text + " " + oGroup.Enabled;
                        for (int i = 0; i < 2; i++)
                        {
                            System.Drawing.Rectangle r = oGrid.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2));
                            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(oGrid,
                                new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Left + r.Width / 2, r.Top + r.Height / 2, 0) });
                            sUfGroup += " " + oGroup.Enabled;
                        }
                    }
                    // the inverse-time element's page: the time dial row of its grid
                    if (oSteps.SelectedWizardPage.Name == "wpOcDetailsInverse")
                    {
                        Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
                        sTimeDial = oGrid[6, 1].Text + "=" + oGrid[6, 2].Text;
                        sCharacteristic = oGrid[7, 2].Text;
                    }
                    // the undervoltage definite-time page: its first element's voltage setting units
                    if (oSteps.SelectedWizardPage.Name == "wpUvDetailsDefinite")
                    {
                        Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
                        sUvUnits = oGrid[3, 3].CellType + " " + oGrid[3, 3].Text;
                    }
                    // the single-point timing pages: each phase element tab's expected time
                    if (oSteps.SelectedWizardPage.Name.Contains("TimingSingle"))
                        foreach (TabControlAdv oTabs in oSteps.SelectedWizardPage.Controls.OfType<TabControlAdv>())
                            foreach (TabPageAdv oTab in oTabs.TabPages.Cast<TabPageAdv>().Where(t => t.Text.EndsWith("Ph")))
                            {
                                oTabs.SelectedTab = oTab;
                                sSingleTimes += oTab.Text + "=" + ShownPageGrid(oSteps)[4, 5].FormattedText + ";";
                            }
                    // its timing page: the first point's expected time (ms)
                    if (oSteps.SelectedWizardPage.Name == "wpOcTimingMultipoint")
                        sExpected = ShownPageGrid(oSteps)[4, 5].Text;
                    // the overfrequency several-points page: its TFRPLT element's first point's expected time
                    if (oSteps.SelectedWizardPage.Name == "wpOfTimingMultipoint")
                        sOfExpected = ShownPageGrid(oSteps)[4, 5].FormattedText;
                });

            Assert.NotNull(oWizardSeen);
            Assert.True(m_oForm.Enabled);
            // a plan with steps for each function (before: Finish threw ArgumentOutOfRangeException building the overvoltage steps)
            Assert.Equal(6, Dispatcher.Relay.IOHelper.TestPlanCount);
            Assert.All(Dispatcher.Relay.IOHelper.GetTestPlanDescriptors().Skip(1), d => Assert.NotEmpty(((ProtectionSuiteTestPlan)Dispatcher.Relay.IOHelper.OpenTestPlan(d)).Tests));
            // the frequency inverse-time pages show their curves (before: every cell blank)
            Assert.Equal("Overfrequency Inverse;Underfrequency Inverse;", sFrequencyCurves);
            // the frequency definite-time pages show their setting and delay (before: every cell blank)
            Assert.Equal("62,0.5;58,0.5;", sFrequencyDelays);
            // the single-point timing tabs show their expected times (before: blank but for the overvoltage ones)
            Assert.Equal("DTOC2Ph=500.0 ms;DTOV2Ph=500.0 ms;DTUV2Ph=500.0 ms;DTOF2Ph=0.5 s;TUF1Ph=5.0 s;DTUF2Ph=0.5 s;", sSingleTimes);
            // the undervoltage definite-time page's voltage setting units read as the overvoltage one's (before: a checkbox)
            Assert.Equal("TextBox VLL", sUvUnits);
            // TOF1Ph, its timing set to TFRPLT, shows its point's expected time on the overfrequency several-points page,
            // T/(M-1) at 1.2 x (before: blank)
            Assert.Equal("5.0 s", sOfExpected);
            // the underfrequency groups page names its group where the overfrequency one does, and its Enabled box
            // switches the group (before: a checkbox there)
            Assert.Equal("Static Frequency True False True", sUfGroup);
            // the overvoltage, overfrequency and underfrequency test methods pages show their elements' tests, and the timing test
            // set there is their plans' (before: empty overvoltage and underfrequency pages)
            Assert.Equal("TOV1Ph:" + string.Join(",", Enumerable.Repeat("BSRHOV,BSRHOV,TOVPLT,TIMEV", 3)) + ";TOF1Ph:LRAMPF,LRAMPF,FRRMPT,TIMEF;TUF1Ph:LRAMPF,LRAMPF,FRRMPT,TIMEF;", sMethods);
            Assert.Equal(Enumerable.Repeat(EProtestGRT.TIMEV, 3), Dispatcher.Relay.IOHelper.OpenTestPlanAt(2).Tests.OfType<GenericResponseTest>().Where(t => t.Label.EndsWith(" TOV1RGnd Timing")).Select(t => t.ProtestMacro));
            Assert.Equal(EProtestGRT.TIMEF, Dispatcher.Relay.IOHelper.OpenTestPlanAt(5).Tests.OfType<GenericResponseTest>().Single(t => t.Label == "A Ph TUF1Ph Timing").ProtestMacro);
            // the inverse-time element's page shows its time dial (before: an empty definite-time grid)
            Assert.Equal("$Time Curve Multiplier=1", sTimeDial);
            // it starts with the ANSI inverse curve, whose time its timing page shows (before: none, no time)
            Assert.Equal("ANSI Inverse", sCharacteristic);
            Assert.Equal(3803.249, double.Parse(sExpected, System.Globalization.CultureInfo.InvariantCulture), 3);
            // its timing steps hold the curve and its times: TD * (0.0515 / (M^0.02 - 1) + 0.114), as its timing page showed
            Dispatcher.SelectTestPlanAt(1);
            ResponseTestMultiple oMultiple = (ResponseTestMultiple)Dispatcher.TestPlan.Tests.OfType<GenericResponseTest>().First(t => t.ResponseTest is ResponseTestMultiple).ResponseTest;
            Assert.Equal("ANSI Inverse", ((TimeCharacteristicElement)oMultiple.TimeCharacteristicElement).Characteristic.Name);
            TestPoint oPoint = (TestPoint)oMultiple.MultipleTestPoints[0];
            double dM = oMultiple.GetTestPointValue(oPoint) / oMultiple.RelayFunctionTapValue.CurrentValue;
            Assert.Equal(0.0515 / (Math.Pow(dM, 0.02) - 1) + 0.114, oPoint.Expected.Value.CurrentValue, 3);
            // the step's Details > Overview shows its points' times from the curve, read-only: the timing page's
            // (3803.25, 1688.33, 1206.76 ms) plus the function's inherent operating time of 20 ms (before: "*")
            Dispatcher.SelectTestAt(Dispatcher.TestPlan.Tests.IndexOf(oMultiple.ParentTest), true);
            m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
            Obsaro.UI.Grid.BoundGrid oPoints = PointsGrid<GRTPointsOverviewGrid>(EPSMainTabs.Details, ECommonInnerTabs.Overview);
            Assert.Equal(new[] { "3823.2 ms", "1708.3 ms", "1226.8 ms" }, Enumerable.Range(4, 3).Select(r => oPoints[r, 6].FormattedText));
            Assert.All(Enumerable.Range(4, 3), r => Assert.True(oPoints[r, 6].ReadOnly));
        }

        /// <summary>
        /// Relay tab plans menu > Wizards > Advanced, taken from its start to Finish: fnChoose sets
        /// its model first, fnOnPage reads each page before Next; Finish pressed once more if bFinishAgain.
        /// Returns the wizard seen.
        /// </summary>
        private Form FinishTheAdvancedWizard(Action<global::Obsaro.F6.Model.Wizard.WizardModel> fnChoose, Action<WizardControl> fnOnPage, bool bFinishAgain = false)
        {
            Form oWizardSeen = null;
            Timer oUser = new Timer { Interval = 300 };
            oUser.Tick += (s, e) =>
            {
                Form oWizard = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is global::Obsaro.PSLib.UI.Wizard.WizardDialogAdv && f.Visible);
                if (oWizard == null || oWizardSeen != null)
                    return;
                oWizardSeen = oWizard;
                UiHost.Shot("wizard-adv");
                WizardControl oSteps = Find<WizardControl>(oWizard, "ctrlWizard");
                fnChoose(((global::Obsaro.PSLib.UI.Wizard.WizardDialogAdv)oWizard).Model);
                for (int i = 0; i < 60 && oSteps.SelectedWizardPage.Name != "wpFinish"; i++)
                {
                    fnOnPage(oSteps);
                    oSteps.NextButton.PerformClick();
                }
                UiHost.Shot("wizard-adv-finish");
                oSteps.FinishButton.PerformClick();
                if (bFinishAgain)
                    oSteps.FinishButton.PerformClick();
            };
            oUser.Start();
            Dispatcher.HandleEditAction(null, EEditHint.AddTestPlanBuilderAdvPlan);
            oUser.Dispose();
            return oWizardSeen;
        }

        [Fact]
        public void TheAdvancedWizardsFinishCancelledAtItsSavePromptThenFinishedAgainAddsItsPlanOnce()
        {
            // the first "save model?" at Finish cancelled, the next one answered No
            m_bCancelTheFirstSavePrompt = true;
            Form oWizardSeen = FinishTheAdvancedWizard(oModel => { }, oSteps =>
            {
                // the overcurrent inverse-time element's time dial typed 2.0, a change to save
                if (oSteps.SelectedWizardPage.Name == "wpOcDetailsInverse")
                    TypeTheTimeDial(oSteps);
            }, true);

            Assert.NotNull(oWizardSeen);
            Assert.Equal(2, m_cSavePrompts);
            // the empty plan and the wizard's overcurrent plan (before: the cancelled Finish had added its plan too)
            Assert.Equal(2, Dispatcher.Relay.IOHelper.TestPlanCount);
        }

        [Fact]
        public void TheAdvancedWizardsUnderfrequencyRampTimingStepRampsToJustBelowItsStartFrequency()
        {
            FinishTheAdvancedWizard(oModel => oModel.IncludeUfElements = true, oSteps => { });
            GenericResponseTest oStep = Enumerable.Range(0, Dispatcher.Relay.IOHelper.TestPlanCount)
                .SelectMany(p => ((ProtectionSuiteTestPlan)Dispatcher.Relay.IOHelper.OpenTestPlanAt(p)).Tests.OfType<GenericResponseTest>())
                .Single(t => t.Label == "A Ph TUF1Ph Timing");
            ResponseTestRampTimedSmooth oRamp = Assert.IsType<ResponseTestRampTimedSmooth>(oStep.ResponseTest);

            // from 59 Hz down to 95 % of it less its tolerance (before: 0 Hz, the tolerance taken as a fraction)
            Assert.Equal(59, oRamp.TimerStartValue.CurrentValue, 6);
            Assert.Equal(55.48, oRamp.LimitValue.CurrentValue, 6);
        }

        [Fact]
        public void TheAdvancedWizardsInverseUndervoltageDropOffInTripSenseWaitsOnItsResetTime()
        {
            // the undervoltage function ticked, its phase inverse-time element (TUV1Ph) tested for drop-off in trip sense,
            // its reset time 0.5 s
            FinishTheAdvancedWizard(oModel =>
            {
                oModel.IncludeUvElements = true;
                global::Obsaro.F6.Model.Wizard.WizElementBase oInverse = oModel.UvGroups[global::Obsaro.F6.Model.Wizard.EWizGroup.Phase].Elements[0];
                oInverse.TestInfo.IsRampDropOffTest = true;
                oInverse.PickupInfo.Sense = global::Obsaro.F6.Model.Wizard.EWizSense.Trip;
                oInverse.TestInfo.ResetTime.Value = 0.5;
            }, oSteps => { });
            Dispatcher.SelectTestPlanAt(Dispatcher.Relay.IOHelper.TestPlanCount - 1);
            GenericResponseTest oStep = Dispatcher.TestPlan.Tests.OfType<GenericResponseTest>().Single(t => t.Label == "A Ph TUV1Ph Drop off");
            ResponseTestBinarySearch oSearch = Assert.IsType<ResponseTestBinarySearch>(oStep.ResponseTest);

            // the wait and offset time: 0.5 s x Max(1.1, Min(4, 1 + 5 / (0.5 x 25))) = 0.7 s (before: no value, the
            // operate time they named being set for definite-time elements only)
            Assert.Equal(0.7, oSearch.Wait.CurrentValueInSeconds, 6);
            Assert.Equal(0.7, oSearch.OffsetDuration.CurrentValueInSeconds, 6);
        }

        [Fact]
        public void TheAdvancedWizardsPulsedUndervoltageDropOffInPickupSenseWaitsOnItsStarterDurationInMilliseconds()
        {
            // the undervoltage function ticked, the wizard's times in milliseconds, its phase inverse-time element (TUV1Ph)
            // tested for drop-off in pickup sense by a pulsed ramp, its starter duration 0.05 s
            FinishTheAdvancedWizard(oModel =>
            {
                oModel.IncludeUvElements = true;
                oModel.TimeUnits = Obsaro.Infrastructure.EDisplayUnitsTime.Milliseconds;
                global::Obsaro.F6.Model.Wizard.WizElementBase oInverse = oModel.UvGroups[global::Obsaro.F6.Model.Wizard.EWizGroup.Phase].Elements[0];
                oInverse.PickupInfo.RawTest = global::Obsaro.F6.Model.Wizard.EWizardTest.PRAMPV;
                oInverse.PickupInfo.Sense = global::Obsaro.F6.Model.Wizard.EWizSense.Start;
                oInverse.TestInfo.IsRampDropOffTest = true;
            }, oSteps => { });
            Dispatcher.SelectTestPlanAt(Dispatcher.Relay.IOHelper.TestPlanCount - 1);
            GenericResponseTest oStep = Dispatcher.TestPlan.Tests.OfType<GenericResponseTest>().Single(t => t.Label == "A Ph TUV1Ph Drop off");
            ResponseTestRampPulsed oRamp = Assert.IsType<ResponseTestRampPulsed>(oStep.ResponseTest);

            // 50 ms x Max(1.1, Min(3, 1 + 5000 / (50 x 50))) = 150 ms (before: 55.01 ms, its 5 s taken as 5 ms)
            Assert.Equal(0.15, oRamp.Wait.CurrentValueInSeconds, 6);
        }

        [Fact]
        public void TheAdvancedWizardsCombinedUndervoltageTimingTestsItsElementsBelowTheirPickup()
        {
            // the undervoltage function ticked, its phase group's timing tests combined
            FinishTheAdvancedWizard(oModel =>
            {
                oModel.IncludeUvElements = true;
                oModel.UvGroups[global::Obsaro.F6.Model.Wizard.EWizGroup.Phase].IsTimeTestsCombined = true;
            }, oSteps => { });
            Dispatcher.SelectTestPlanAt(Dispatcher.Relay.IOHelper.TestPlanCount - 1);
            ResponseTestMultiple oMultiple = Assert.IsType<ResponseTestMultiple>(Dispatcher.TestPlan.Tests.OfType<GenericResponseTest>()
                .Single(t => t.Label == "A Ph TUV1Ph, DTUV2Ph Combined curve timing").ResponseTest);

            // its point at 0.8 x pickup, where the undervoltage elements operate (before: 1.2 x, where they never do)
            TestPoint oPoint = (TestPoint)Assert.Single(oMultiple.MultipleTestPoints);
            Assert.Equal(0.8 * oMultiple.RelayFunctionTapValue.CurrentValue, oMultiple.GetTestPointValue(oPoint), 3);
        }

        [Fact]
        public void TheAdvancedWizardsSeveralPointsPlotDrawsTheCurveAgainAfterATimeDialChange()
        {
            Iocomp.Classes.PlotChannelBase oCurve = null;
            FinishTheAdvancedWizard(oModel => { }, oSteps =>
            {
                if (oSteps.SelectedWizardPage.Name != "wpOcTimingMultipoint" || oCurve != null)
                    return;
                // its plot seen, back to the inverse-time page: TOC1Ph's time dial typed 2.0, then on to it again
                oSteps.BackButton.PerformClick();
                oSteps.BackButton.PerformClick();
                TypeTheTimeDial(oSteps);
                oSteps.NextButton.PerformClick();
                oSteps.NextButton.PerformClick();
                UiHost.Pump(300);
                Control oPlot = oSteps.SelectedWizardPage.Controls.Find("pltPoints", true).First(p => p.Visible);
                oCurve = oPlot.Controls.OfType<Iocomp.Instrumentation.Plotting.Plot>().Single().Channels["ExtendedLine"];
            });

            // the curve through its points at 2, 5 and 10 x tap, at the doubled times (before: no curve, an empty default plot)
            Assert.Equal(new[] { 7606.5, 3376.65, 2413.51 }, Enumerable.Range(0, oCurve.Count).Select(i => oCurve[i]).Where(p => new[] { 10.0, 25, 50 }.Contains(Math.Round(p.X, 6))).Select(p => Math.Round(p.Y, 2)));
        }

        [Fact]
        public void AVoltageInputWithACustomBaseConfirmedUnchangedInItsDetailsDialogKeepsItsBaseValue()
        {
            global::Obsaro.F6.Model.Wizard.WizardModel oModel = new global::Obsaro.F6.Model.Wizard.WizardModel();
            oModel.Initialize();
            global::Obsaro.F6.Model.Wizard.InputConfigInfo oVT = oModel.InputConfigs.Single(c => c.Units == global::Obsaro.F6.Model.Wizard.ECtVtPuUnits.V);
            oVT.IsPuBase = true;
            oVT.BaseValue = 2.5;
            string sShown = null;
            // the dialog opened on it and OK clicked, nothing typed
            Timer oUser = new Timer { Interval = 300 };
            oUser.Tick += (s, e) =>
            {
                Form oDialog = Application.OpenForms.OfType<global::Obsaro.PSLib.UI.Wizard.CTVTDetailsDialog>().FirstOrDefault(f => f.Visible);
                if (oDialog == null)
                    return;
                sShown = Find<Syncfusion.Windows.Forms.Tools.DoubleTextBox>(oDialog, "txtNomCurrent").DoubleValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                Find<Button>(oDialog, "btnOK").PerformClick();
            };
            oUser.Start();
            using (global::Obsaro.PSLib.UI.Wizard.CTVTDetailsDialog oDialog = new global::Obsaro.PSLib.UI.Wizard.CTVTDetailsDialog(oModel, oVT))
                Assert.Equal(DialogResult.OK, oDialog.ShowDialog());
            oUser.Dispose();

            // the base value shown and kept, the nominal voltage as it was (before: 120 shown, and stored as the base)
            Assert.Equal("2.5", sShown);
            Assert.Equal(2.5, oVT.BaseValue);
            Assert.Equal(120, oVT.NominalValue);
        }

        [Fact]
        public void TheAdvancedWizardsOvervoltageGroupsEditMenuEditsTheVoltageInputPicked()
        {
            global::Obsaro.F6.Model.Wizard.WizardModel oModelSeen = null;
            global::Obsaro.F6.Model.Wizard.WizGroupBase oGroup = null;
            Queue<string> cLabels = new Queue<string>();
            // the input details dialog: the label typed (if any), then OK
            Timer oDialogUser = new Timer { Interval = 200 };
            oDialogUser.Tick += (s, e) =>
            {
                Form oDialog = Application.OpenForms.OfType<global::Obsaro.PSLib.UI.Wizard.CTVTDetailsDialog>().FirstOrDefault(f => f.Visible);
                if (oDialog == null || cLabels.Count == 0)
                    return;
                string sLabel = cLabels.Dequeue();
                if (sLabel != null)
                    Find<TextBox>(oDialog, "txtLabel").Text = sLabel;
                Find<Button>(oDialog, "btnOK").PerformClick();
            };
            oDialogUser.Start();
            FinishTheAdvancedWizard(oModel => { oModel.IncludeOvElements = true; oModelSeen = oModel; }, oSteps =>
            {
                if (oSteps.SelectedWizardPage.Name != "wpOvGroupDetails" || oModelSeen.InputConfigs.Count > 2)
                    return;
                // the first group's VT menu: Add... (a second VT, which the group then takes), then Edit... > the first VT
                Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
                oGroup = (global::Obsaro.F6.Model.Wizard.WizGroupBase)oGrid[4, 0].Tag;
                Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu oMenu = Obsaro.Tests.F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(oGrid.Parent, "m_oVTMenu");
                Func<string, Syncfusion.Windows.Forms.Tools.XPMenus.BarItem> fnItem = sText =>
                {
                    oGrid.CurrentCell.MoveTo(4, 6);
                    oMenu.Show(oGrid, System.Drawing.Point.Empty);
                    oMenu.ShownMenu.Close();
                    return oMenu.ParentBarItem.Items.Cast<Syncfusion.Windows.Forms.Tools.XPMenus.BarItem>().Single(i => i.Text == sText);
                };
                cLabels.Enqueue(null);
                fnItem("$Add...").PerformClick();
                cLabels.Enqueue("Bus");
                ((Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem)fnItem("$Edit...")).Items.Cast<Syncfusion.Windows.Forms.Tools.XPMenus.BarItem>().Single(i => i.Text == "VT1").PerformClick();
            });
            oDialogUser.Dispose();

            // the first VT takes the label, the group's own (the second) keeps none (before: the group's took it)
            List<global::Obsaro.F6.Model.Wizard.InputConfigInfo> cVTs = oModelSeen.InputConfigs.Where(c => c.Units == global::Obsaro.F6.Model.Wizard.ECtVtPuUnits.V).ToList();
            Assert.Equal(new[] { "VT1", "VT2" }, cVTs.Select(c => c.Name));
            Assert.Same(cVTs[1], oGroup.VoltageInputConfig);
            Assert.Equal("Bus", cVTs[0].Label);
            Assert.True(string.IsNullOrEmpty(cVTs[1].Label), cVTs[1].Label);
        }

        [Fact]
        public void TheAdvancedWizardsOvercurrentGroupsPageOffersThePhaseGroupItsPhaseSources()
        {
            string sPhase = null;
            FinishTheAdvancedWizard(oModel => { }, oSteps =>
            {
                if (oSteps.SelectedWizardPage.Name != "wpOcGroupDetails")
                    return;
                // the Phase group's row: its source shown, then the sources its list offers
                Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
                List<Obsaro.Util.DataSourceElement> cSources = ((IEnumerable<Obsaro.Util.DataSourceElement>)oGrid[4, 3].DataSource).ToList();
                sPhase = oGrid[4, 1].Text + ":" + cSources.SingleOrDefault(d => d.Value.ToString() == oGrid[4, 3].Text)?.Display + ":" + string.Join(",", cSources.Select(d => d.Display));
            });

            // its three phases, among the phase sources (before: the ground group's list, IA IB IC IN and IN, and no source shown)
            Assert.Equal("Phase:IA IB IC:IA,IA IB,IA IB IC,IA IB IC IN", sPhase);
        }

        [Fact]
        public void TheAdvancedWizardsUnderfrequencyInverseTimePageOffersUnderfrequencyCurves()
        {
            List<string> cCurves = null;
            FinishTheAdvancedWizard(oModel => oModel.IncludeUfElements = true, oSteps =>
            {
                if (oSteps.SelectedWizardPage.Name != "wpUfDetailsInverse" || cCurves != null)
                    return;
                // the characteristic cell's drop-down opened, as a user clicks its button: the menu of curves it shows
                Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
                oGrid.CurrentCell.MoveTo(6, 2);
                oGrid.CurrentCell.BeginEdit();
                ((ComboBox)oGrid.CurrentCell.Renderer.Control).DroppedDown = true;
                Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu oMenu = Obsaro.Tests.F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(oGrid.Parent, "m_oMenuTimeCharacteristics");
                oMenu.ShownMenu.Close();
                Func<Syncfusion.Windows.Forms.Tools.XPMenus.BarItem, IEnumerable<Syncfusion.Windows.Forms.Tools.XPMenus.BarItem>> fnAll = null;
                fnAll = i => new[] { i }.Concat(i is Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem p ? p.Items.Cast<Syncfusion.Windows.Forms.Tools.XPMenus.BarItem>().SelectMany(fnAll) : Enumerable.Empty<Syncfusion.Windows.Forms.Tools.XPMenus.BarItem>());
                cCurves = fnAll(oMenu.ParentBarItem).Select(i => i.Tag).OfType<TimeCharacteristic>().Select(c => c.Name).ToList();
            });

            // the underfrequency curves (before: the overcurrent ones, ANSI, IEC and the rest)
            Assert.Equal(new[] { "Definite Time", "Underfrequency Inverse" }, cCurves);
        }

        [Fact]
        public void TheAdvancedWizardsUnderfrequencyInverseTimeCustomTolerancesStartFromTheFrequencyOnes()
        {
            string sMeasurement = null;
            // the tolerances dialog: its measurement column's heading read, then OK
            Timer oDialogUser = new Timer { Interval = 200 };
            oDialogUser.Tick += (s, e) =>
            {
                Form oDialog = Application.OpenForms.OfType<global::Obsaro.PSLib.UI.Wizard.TolerancesDialog>().FirstOrDefault(f => f.Visible);
                if (oDialog == null)
                    return;
                sMeasurement = oDialog.Controls[0].Controls.OfType<Label>().Select(l => l.Text).First(t => t.StartsWith("Measurement"));
                oDialog.Controls[0].Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
            oDialogUser.Start();
            FinishTheAdvancedWizard(oModel => oModel.IncludeUfElements = true, oSteps =>
            {
                if (oSteps.SelectedWizardPage.Name == "wpUfDetailsInverse" && sMeasurement == null)
                    ((Button)oSteps.SelectedWizardPage.Controls.Find("btnTolerances", true).First(b => b.Visible)).PerformClick();
            });
            oDialogUser.Dispose();

            // the underfrequency element's own tolerances start as the frequency ones (before: the voltage ones)
            Assert.Equal("Measurement (Hz)", sMeasurement);
        }

        /// <summary>The grid of the wizard's shown page (of its shown tab, where it has tabs).</summary>
        private static Obsaro.UI.Grid.BoundGrid ShownPageGrid(WizardControl oSteps)
        {
            return oSteps.SelectedWizardPage.Controls.Find("grid1", true).OfType<Obsaro.UI.Grid.BoundGrid>().First(g => g.Visible);
        }

        /// <summary> The overcurrent inverse-time page shown: its first element's time dial (row 6) typed 2.0. </summary>
        private static void TypeTheTimeDial(WizardControl oSteps)
        {
            Obsaro.UI.Grid.BoundGrid oGrid = ShownPageGrid(oSteps);
            oGrid.CurrentCell.MoveTo(6, 2);
            oGrid.CurrentCell.BeginEdit();
            ((TextBox)oGrid.CurrentCell.Renderer.Control).Text = "2.0";
            oGrid.CurrentCell.Deactivate(false);
        }

        /// <summary>The points grid of the step's panel shown on the tab.</summary>
        private Obsaro.UI.Grid.BoundGrid PointsGrid<T>(EPSMainTabs eTab, object eInnerTab) where T : Control
        {
            object oPanel = m_oForm.FindInnerTabPanelBySelectors(eTab, eInnerTab, true);
            UiHost.Pump(300);
            return Obsaro.Tests.F6UI.F6PanelHost.Field<T>(oPanel, "ctrlTestPoints").Controls.OfType<Obsaro.UI.Grid.BoundGrid>().First();
        }

        [Fact]
        public void TheAdvancedWizardsTimingStepRunWithNoTripShowsItsExpectedTimesInResultsHistory()
        {
            FinishTheAdvancedWizard(oModel => { }, oSteps => { });
            Dispatcher.SelectTestPlanAt(1);
            GenericResponseTest oStep = Dispatcher.TestPlan.Tests.OfType<GenericResponseTest>().Single(t => t.Label == "A Ph TOC1Ph Timing");
            Dispatcher.SelectTestAt(Dispatcher.TestPlan.Tests.IndexOf(oStep), true);

            // run on the test set stand-in, which trips nothing
            Dispatcher.RunTest(ETestRunOptions.SingleTestStep);
            Assert.True(UiHost.PumpUntil(() => !Dispatcher.IsTestRunning, 120000), string.Join(" | ", m_cMessages));
            Assert.Equal(Obsaro.Infrastructure.EPassFail.Fail, oStep.TestRuns.Single().TestStatus);
            m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
            Obsaro.UI.Grid.BoundGrid oPoints = PointsGrid<GRTPointsGrid>(EPSMainTabs.Results, EResultsTabs.Tabulation);

            // each point's expected time as the run kept it, the step's (before: "*")
            Assert.Equal(new[] { 3.82325, 1.70833, 1.22676 }, oStep.TestRuns[0].TestPointResults.Select(r => Math.Round(((ResultInfoValue)r.PrimaryResult).Expected, 5)));
            Assert.Equal(new[] { "3823.25 ms", "1708.33 ms", "1226.76 ms" }, Enumerable.Range(4, 3).Select(r => oPoints[r, 6].FormattedText));
            // the run's absolute minimum tolerance, in the footer row, as the step's Details > Points reads it (before: 0.33 ms,
            // the 0.02 s taken as cycles at 60 Hz); a time typed there is kept in seconds (before: 1.8, as cycles), the step's own
            // left as it was
            Assert.Equal("20.0 ms", oPoints[7, 9].FormattedText);
            Obsaro.Tests.F6UI.PointsHost.Type(oPoints, 7, 9, "30");
            Assert.Equal("30.0 ms", oPoints[7, 9].FormattedText);
            Assert.Equal(0.03, oStep.TestRuns[0].AbsMinTolerance, 6);
            Assert.Equal(0.02, oStep.AbsMinTolerance.CurrentValue, 6);
        }

        [Fact]
        public void TheWizardBuildsAnOvercurrentAndDistancePlanInPlaceOfTheEmptyOne()
        {
            Form oWizardSeen = null;
            string sCharacteristic = null;
            Timer oUser = new Timer { Interval = 300 };
            oUser.Tick += (s, e) =>
            {
                Form oWizard = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is TestPlanWizardDialog && f.Visible);
                if (oWizard == null || oWizardSeen != null)
                    return;
                oWizardSeen = oWizard;
                // instantaneous (50) and time (51) overcurrent, and distance (21)
                Find<CheckBoxAdv>(oWizard, "chkEnblCurrent").Checked = true;
                Find<CheckBoxAdv>(oWizard, "chkEnblTime").Checked = true;
                Find<CheckBoxAdv>(oWizard, "chkEnblDistance").Checked = true;
                WizardControl oSteps = Find<WizardControl>(oWizard, "ctrlWizard");
                for (int i = 0; i < 20 && oSteps.SelectedWizardPage.Name != "wpFinish"; i++)
                {
                    if (oSteps.SelectedWizardPage.Name == "wpTime")
                    {
                        // the characteristic picked from the time page's menu
                        Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu oMenu = (Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu)typeof(TestPlanWizardDialog)
                            .GetField("m_oTimeCharacteristicMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(oWizard);
                        Syncfusion.Windows.Forms.Tools.XPMenus.BarItem oItem = FirstCharacteristic(oMenu.ParentBarItem);
                        sCharacteristic = ((TimeCharacteristic)oItem.Tag).ReferenceString;
                        oItem.PerformClick();
                    }
                    oSteps.NextButton.PerformClick();
                }
                oSteps.FinishButton.PerformClick();
            };
            oUser.Start();
            string sName = Dispatcher.Relay.UniqueTestBuilderPlanName;
            Dispatcher.HandleEditAction(null, EEditHint.Topper_NewTestSet);
            oUser.Dispose();

            Assert.NotNull(oWizardSeen);
            // the window takes input again once the wizard has gone
            Assert.True(m_oForm.Enabled);
            Assert.Equal(1, Dispatcher.Relay.IOHelper.TestPlanCount);
            Assert.Equal(sName, Dispatcher.TestPlan.Label);
            // the time function with the characteristic picked, the distance function with its zones
            RelayFunctionTime oTime = Dispatcher.Relay.Functions.OfType<RelayFunctionTime>().Single();
            Assert.Equal(sCharacteristic, oTime.TimeFaults.Last().OverTimeElements[0].CharacteristicReference.CurrentValue);
            RelayFunctionImpedance oDistance = Dispatcher.Relay.Functions.OfType<RelayFunctionImpedance>().Single();
            Assert.Contains(oDistance.ImpedanceFaults, f => f.Label == "Ph-G" && f.Zones.Count == 2);
            // its steps: the overcurrent plot refers to the time function, the distance plots to the zones
            List<GenericResponseTest> cSteps = Dispatcher.TestPlan.Tests.OfType<GenericResponseTest>().ToList();
            Assert.Contains(cSteps, t => t.ResponseTest is ResponseTestMultiple m && m.TestTimeCharacteristicInfo?.RelayFunctionName == oTime.Label);
            Assert.Contains(cSteps, t => t.ResponseTest is ResponseTestBinarySearch b && b.ImpedanceInfo?.RelayFunctionName == oDistance.Label && b.ImpedanceInfo.TestPoints.Count == 17);
            // the shipped curve (IEC standard inverse) gives the overcurrent plot's points their times, shown on its Details tab
            Assert.Equal("Standard Inverse", sCharacteristic);
            GenericResponseTest oPlot = cSteps.First(t => t.ResponseTest is ResponseTestMultiple);
            Dispatcher.SelectTestAt(Dispatcher.TestPlan.Tests.IndexOf(oPlot), true);
            m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
            UiHost.Pump(300);
            ResponseTestMultiple oMultiple = (ResponseTestMultiple)oPlot.ResponseTest;
            TestPoint oPoint = (TestPoint)oMultiple.MultipleTestPoints[0];
            double dM = oMultiple.GetTestPointValue(oPoint) / oMultiple.RelayFunctionTapValue.CurrentValue;
            // t = TD * 0.14 / (M^0.02 - 1), plus the function's inherent operating time of 20 ms
            Assert.Equal(((Obsaro.FormulaEngine.FormulaHolder<double>)oMultiple.RelayFunctionTimeDial).CurrentValue * 0.14 / (Math.Pow(dM, 0.02) - 1) + 0.020, oPoint.Expected.Value.CurrentValue, 3);
            // the plot's step passes the checks its run makes first
            Assert.Empty(new Obsaro.F6.Validation.F6Validator().Validate(oPlot, string.Empty).Errors);
        }
    }
}
