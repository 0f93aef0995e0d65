/*
 * Runs only the second step of a two-step plan through a TestRunner background worker and checks
 * the sequence of progress reports. Before each test the constructor starts the test-set server
 * and connects the instrument over loopback to the port the server reports. Dispose tears these
 * down in reverse order. RunDispatcher logs each report as label:progress and sets the runner's
 * wait handle at WaitMsgQueEmpty, which is what lets the run reach completion. The test pumps the
 * message loop while waiting for RunWorkerCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using F6TestSet;
using Obsaro.Communications;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// A plan's selected test run by the test runner from a main window, with the instrument
    /// connected to the F6 stand-in, the way the suite's dispatcher starts it and answers its
    /// progress.
    /// </summary>
    public class PlanRunTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        private readonly F6TestSetServer m_oSet = new F6TestSetServer(0);
        private readonly FInstrument6000 m_oInstrument = new FInstrument6000();

        public PlanRunTests()
        {
            m_oSet.Start();
            m_oInstrument.SlaveIP = "0.0.0.0";
            // The port is read from the server after Start rather than fixed, so the channel
            // follows whatever port the server is listening on.
            m_oInstrument.Initialize(new FChannelNetwork(IPAddress.Loopback, m_oSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1), false);
        }

        public void Dispose()
        {
            // The instrument is disposed before the server stops, the reverse of setup order, so
            // its connection closes while the other end still exists.
            m_oInstrument.Dispose();
            m_oSet.Stop();
            m_oPreferences.Dispose();
        }

        /// <summary> Holds the instrument and lets the runner go on once the reports before its wait are shown. </summary>
        private class RunDispatcher : F6Dispatcher
        {
            public readonly List<string> Reports = new List<string>();
            /// <summary>
            /// m_oInstrument is a field of the base dispatcher. The instrument is assigned here
            /// after the base constructor has taken only the form.
            /// </summary>
            public RunDispatcher(MainFormBase oForm, FInstrument oInstrument) : base(oForm) { m_oInstrument = oInstrument; }
            /// <summary>
            /// Each of these overrides reports no battery, no calibration, no sources, no plan
            /// descriptor and no test, so the progress handler is the only behaviour this
            /// dispatcher adds.
            /// </summary>
            public override bool IsInstrumentBatteryOn { get { return false; } }
            public override double InstrumentBatteryVoltage { get { return 0; } }
            public override FormulaOwnerCollection<SVSourceSet> SVSourceSets { get { return null; } }
            public override TestPlanDescriptor TestPlanDescriptor { get { return null; } }
            public override bool EnableCalibration { get { return false; } }
            public override TestBase Test { get { return null; } }

            public override void HandleTestProgressChanged(ProgressChangedEventArgs e)
            {
                TestRunner oState = (TestRunner)e.UserState;
                Reports.Add(oState.CurrentTest.Label + ":" + oState.Progress);
                // Without this Set the runner would not go past WaitMsgQueEmpty, AutorunDone would
                // never be reported, and the 60 s wait below would fail.
                if (oState.Progress == ETestProgress.WaitMsgQueEmpty)
                    oState.WaitHandle.Set();
            }
        }

        private class Host : MainFormBase
        {
            public readonly RunDispatcher Runs;
            public Host(FInstrument oInstrument)
            {
                // One dispatcher serves both as the form's dispatcher and as Runs, so the test can
                // read the reports the form's runs produced.
                m_oDispatcher = Runs = new RunDispatcher(this, oInstrument);
                AddOuterTabPanel(new LeafPanelBase(), "Test plan", "plan");
            }
        }

        [Fact]
        public void TheSelectedStepRunsAloneAndTheRunEndsOnceReleased()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Relay = oRelay;
            oRelay.IOHelper.InsertTestPlan(oPlan, 0);
            // Two steps labelled "Battery 0" and "Battery 1", so the reports can show by label
            // which step actually ran.
            for (int i = 0; i < 2; i++)
            {
                oPlan.AddNewTest(new BatteryStep { Label = "Battery " + i });
            }
            using (Host oForm = new Host(m_oInstrument))
            {
                oForm.StartUI();
                // the selected second test: from index 1 to 2 (the stop index is exclusive)
                TestRunner oRunner = new TestRunner(m_oInstrument, new FInstrumentAdminInfo(), oPlan, ETestRunOptions.SingleTestStep, 1, 2, oForm.Runs);
                RunWorkerCompletedEventArgs oEnd = null;
                // The handler only stores the event args. The test reads Error and the reports
                // after the pump loop sees oEnd set.
                oRunner.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs e) { oEnd = e; };
                oRunner.RunWorkerAsync();

                Assert.True(UiHost.PumpUntil(() => oEnd != null, 60000));
                Assert.Null(oEnd.Error);
                // Every report carries "Battery 1" and none carries "Battery 0", so a start of 1
                // and a stop of 2 ran just one step. AutorunDone follows WaitMsgQueEmpty only
                // because the dispatcher released the wait.
                Assert.Equal("Battery 1:NewTestSelected Battery 1:Starting Battery 1:TestStepDone Battery 1:WaitMsgQueEmpty Battery 1:AutorunDone",
                    string.Join(" ", oForm.Runs.Reports));
            }
        }
    }
}
