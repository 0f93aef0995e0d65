/*
 * Runs recordings against an F6TestSetServer given capability F6820 before it starts, and also
 * checks saving the recording plan. The constructor builds the plan as the recording window does;
 * each test then chooses which source names the server reports. Run connects the instrument,
 * starts PerformRecording and waits for OperationComplete. One test expects 500 collected samples
 * for every source, and the other expects a refusal naming the missing source. Session preferences
 * are swapped and restored as in the other tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using F6TestSet;
using Obsaro.Communications;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.Services;
using Xunit;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// A recording on the instrument as TransWin's recording window starts it
    /// (FInstrument.PerformRecording, OperationComplete), against the F6 stand-in with its recorder.
    /// </summary>
    public class RecordingRunTests : IDisposable
    {
        private const uint F6820 = 0x4000;

        private readonly SessionF6Preferences m_oPrefsBefore = TestPlanBase.SessionF6Preferences;
        private readonly F6TestSetServer m_oSet = new F6TestSetServer(0);
        private readonly FInstrument6000 m_oInstrument = new FInstrument6000();
        /// <summary>
        /// This is built fresh per test instance, so changes to the test and its sources stay
        /// within one test.
        /// </summary>
        private readonly RecordingTest m_oTest = new RecordingTest();

        public RecordingRunTests()
        {
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
            m_oSet.HardwareCapability = F6820;
            m_oSet.Start();
            // as the recording window makes a new plan: recording on, collected after waiting 1 s
            RecordingTestPlan oPlan = new RecordingTestPlan();
            m_oTest.ParentPlan = oPlan;
            oPlan.Tests.Add(m_oTest);
            oPlan.Test = m_oTest;
            m_oTest.InitializeSources(InstrumentConfiguration.Default6150Configuration);
            m_oTest.InitializeChannelColors();
            m_oTest.SetupDefaultRecording();
            m_oTest.RecordingModel.RecordingEnabled = true;
            // With the server's rate, this duration yields the 500 samples asserted below.
            m_oTest.RecordingModel.Duration = 50000;
            m_oTest.RecordingRunMode = ERecordingRunMode.Delay;
            m_oTest.DelaySeconds = 1;
        }

        public void Dispose()
        {
            m_oInstrument.Dispose();
            m_oSet.Stop();
            TestPlanBase.SessionF6Preferences = m_oPrefsBefore;
        }

        private void Run()
        {
            // Each call connects and subscribes anew, and completion must arrive within 30 s. The
            // refusal test relies on OperationComplete also firing when the recording is refused.
            m_oInstrument.Initialize(new FChannelNetwork(IPAddress.Loopback, m_oSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1), false);
            ManualResetEvent oDone = new ManualResetEvent(false);
            m_oInstrument.OperationComplete += delegate { oDone.Set(); };
            m_oInstrument.PerformRecording(m_oTest);
            Assert.True(oDone.WaitOne(30000));
        }

        /// <summary>
        /// The recording window's plan is saved and opens again with its recording test.
        /// </summary>
        [Fact]
        public void ThePlanIsSavedAndOpensWithItsRecordingTest()
        {
            // The path has no extension because XmlSave appends s_sRecordingExtension, which is
            // why the delete adds it.
            string sPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tw-rec-" + Guid.NewGuid().ToString("N"));
            ((RecordingTestPlan)m_oTest.ParentPlan).XmlSave(sPath);
            RecordingTestPlan oPlan = RecordingTestPlan.XmlLoad(sPath);
            // The file is removed right after loading, before the asserts, so a failing assertion
            // leaves nothing behind.
            System.IO.File.Delete(sPath + RecordingTestPlan.s_sRecordingExtension);

            // Exactly one test must come back, of type RecordingTest, with its run mode kept.
            RecordingTest oTest = Assert.IsType<RecordingTest>(oPlan.Tests.Single());
            Assert.Equal(ERecordingRunMode.Delay, oTest.RecordingRunMode);
        }

        [Fact]
        public void TheRecordingIsArmedAndCollectedFromTheTestSet()
        {
            // The server reports every source's ChannelID, so all recorded sources are available.
            m_oSet.SourceNames = m_oTest.Sources.Select(o => o.ChannelID).ToArray();

            Run();

            Assert.Null(m_oInstrument.TestException);
            // 50 ms at 10 kSa/s
            Assert.Equal(500, m_oSet.RecordingSamples);
            Assert.True(m_oTest.RecordingModel.HasResults);
            // Each source's Results must equal 500 zeros, checking both the length and the
            // server's zero-valued samples.
            Assert.All(m_oTest.Sources, o => Assert.Equal(new int[500], o.Results));
            Assert.Equal(500, m_oInstrument.CurrentSamplesRecorded);
        }

        /// <summary>
        /// A source the test records that the set does not have refuses the recording.
        /// </summary>
        [Fact]
        public void ASourceTheTestSetLacksRefusesTheRecording()
        {
            // Skip(1) leaves out the first source, so the server lacks exactly that channel.
            m_oSet.SourceNames = m_oTest.Sources.Skip(1).Select(o => o.ChannelID).ToArray();

            Run();

            // The exception message names the missing channel, and the server recorded no samples.
            Assert.Contains(m_oTest.Sources[0].ChannelID, m_oInstrument.TestException.Message);
            Assert.Equal(0, m_oSet.RecordingSamples);
        }
    }
}
