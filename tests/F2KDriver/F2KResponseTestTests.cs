using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Obsaro.F6.IO;
using Obsaro.F6.Interfaces;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.UI.Shared;
using Xunit;

namespace Obsaro.Tests.F2KDriver
{
    /// <summary>
    /// A single-point response test run by the F2K driver on the test set stand-in, reported to a
    /// test runner the way the F6 test application runs it.
    /// </summary>
    public class F2KResponseTestTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();

        public void Dispose()
        {
            m_oPreferences.Dispose();
        }

        /// <summary> The dispatcher of a test application that has no screens open. </summary>
        private class BareDispatcher : F6Dispatcher
        {
            public BareDispatcher() : base(new MainFormBase()) { }
            public override bool IsInstrumentBatteryOn { get { return false; } }
            public override double InstrumentBatteryVoltage { get { return 0; } }
            public override FormulaOwnerCollection<SVSourceSet> SVSourceSets { get { return null; } }
            public override TestPlanDescriptor TestPlanDescriptor { get { return null; } }
            public override bool EnableCalibration { get { return false; } }
            public override TestBase Test { get { return null; } }
        }

        /// <summary> A test runner that keeps the progress it reports instead of showing it. </summary>
        private class RecordingTestRunner : TestRunner
        {
            public readonly List<TestRunner> Reports = new List<TestRunner>();

            public RecordingTestRunner(FInstrument oInstrument, ProtectionSuiteTestPlan oPlan)
                : base(oInstrument, null, oPlan, ETestRunOptions.SingleTestStep, 0, 0, new BareDispatcher())
            {
            }

            protected override void ShowProgress(ProgressChangedEventArgs e)
            {
                Reports.Add((TestRunner)e.UserState);
            }
        }

        private static GenericResponseTest NewCurrentTimeTest(double dMaxOnTime)
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Relay = oRelay;
            oRelay.IOHelper.InsertTestPlan(oPlan, 0);
            GenericResponseTest oTest = new GenericResponseTest();
            oTest.ProtestMacro = EProtestGRT.TIMEI;
            oTest.TestMode = ETestMode.Single;
            oPlan.AddNewTest(oTest);
            // The sources are named as the test set names them.
            oTest.Configuration = new InstrumentConfiguration();
            string[] asChannels = { "VA", "I1" };
            for (int ix = 0; ix < asChannels.Length; ix++)
            {
                SourceConfig oConfig = new SourceConfig { ChannelID = asChannels[ix] };
                oTest.Configuration.SourceConfigurations.Add(oConfig);
                oTest.InsertNewSourceAt(ix, asChannels[ix]).Config = oConfig;
            }
            oTest.SenseInput1.Trigger = oTest.AddNewWiredInput();
            ResponseTestSingle oSingle = (ResponseTestSingle)oTest.ResponseTest;
            oSingle.ActionType = EActionType.Current;
            oSingle.TestValue.CurrentValue = 5.0;
            oSingle.MaxOnTime.CurrentValue = dMaxOnTime;
            oTest.SourceInfo[1].AmplitudeAction = EAmplitudeAction.Action;
            oTest.AddNewTestRun(new TestRun());
            return oTest;
        }

        /// <summary> Connects to the test set as the application does, then runs the test on it. </summary>
        private static bool Run(GenericResponseTest oTest, RecordingTestRunner oRunner, FInstrument2253 oInstrument)
        {
            Assert.True(oInstrument.Connect());
            return oInstrument.Driver.Run(oTest, oRunner);
        }

        [Theory]
        [InlineData("85", EResultOperation.ReadA, 0.085)]
        [InlineData("1500", EResultOperation.FailA, 0.0)]
        public void Run_TimesTheRelayTrip_OrFailsWhenItDoesNotTripInTheMaxOnTime(string sTripMs, EResultOperation eOperation, double dTime)
        {
            using (F2KTestSet oSet = new F2KTestSet("--trip-ms", sTripMs))
            {
                FInstrument2253 oInstrument = new FInstrument2253(oSet.PortName);
                GenericResponseTest oTest = NewCurrentTimeTest(1.0);
                RecordingTestRunner oRunner = new RecordingTestRunner(oInstrument, oTest.ParentPSPlan);

                Assert.True(Run(oTest, oRunner, oInstrument));

                Assert.Equal("Ready Running", string.Join(" ", oRunner.Reports.Select(r => r.Progress)));
                ResultInfoValue oResult = (ResultInfoValue)oTest.ResponseTest.GetTestPointResultForPoint(0).PrimaryResult;
                Assert.Equal(eOperation, oResult.Operation);
                Assert.Equal(dTime, oResult.Actual, 6);
            }
        }

        [Fact]
        public void TheSenseDelayIsSentInCyclesOfTheRelaysNominalFrequency()
        {
            using (F2KTestSet oSet = new F2KTestSet("--trip-ms", "85"))
            {
                FInstrument2253 oInstrument = new FInstrument2253(oSet.PortName);
                Assert.True(oInstrument.Connect());
                GenericResponseTest oTest = NewCurrentTimeTest(1.0);
                oTest.Relay.NominalFrequency.CurrentValue = 50;
                oTest.SenseDelay.SetCurrentValueInUnits(0.5, EDisplayUnitsTime.Seconds);

                // The test as the driver's run turns it into the set's states.
                const BindingFlags eFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
                Type oDriverType = oInstrument.Driver.GetType();
                object oConfiguration = oDriverType.GetProperty("CurrentConfiguration").GetValue(oInstrument.Driver);
                object oSetTest = oDriverType.Assembly.GetType("Obsaro.F2K.Driver.Converters.Tests.ResponseTestSingleConverter")
                    .GetMethod("Convert", eFlags).Invoke(null, new object[] { oTest.ResponseTest, oConfiguration });
                object oActionState = oSetTest.GetType().GetMethod("GetActionState", eFlags).Invoke(oSetTest, null);
                object oSense = oActionState.GetType().GetProperty("Sense", eFlags).GetValue(oActionState);

                // 0.5 s is 25 cycles at 50 Hz.
                Assert.Equal((short)25, oSense.GetType().GetProperty("Delay", eFlags).GetValue(oSense));
            }
        }

        [Fact]
        public void Run_RefusesATestUsingASourceTheSetLacks()
        {
            using (F2KTestSet oSet = new F2KTestSet("--box", "08CD,01C2,0000,MASMSTI1", "--trip-ms", "85"))
            {
                FInstrument2253 oInstrument = new FInstrument2253(oSet.PortName);
                GenericResponseTest oTest = NewCurrentTimeTest(1.0);
                RecordingTestRunner oRunner = new RecordingTestRunner(oInstrument, oTest.ParentPSPlan);

                Assert.False(Run(oTest, oRunner, oInstrument));

                TestRunner oReport = oRunner.Reports.Last();
                Assert.Equal(ETestProgress.ValidationError, oReport.Progress);
                Assert.Equal("Source not on config: VA\n", oReport.StatusText);
                Assert.Null(oTest.ResponseTest.GetTestPointResultForPoint(0));
            }
        }
    }
}
