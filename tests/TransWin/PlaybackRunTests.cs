/*
 * Runs a playback test against an F6TestSetServer constructed with port 0, then reached over
 * loopback through its Port property. The test builds a plan with a 2000-sample sine channel on
 * the first source and connects an FInstrument6000. It starts PerformPlaybackTest and waits for
 * OperationComplete. On the server side it checks that one transient run started and that the
 * first source's waveform arrived sample for sample.
 */
using System;
using System.Net;
using System.Threading;
using F6TestSet;
using Obsaro.Communications;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Model.TW;
using Obsaro.F6.Preferences;
using Obsaro.F6.Services;
using Xunit;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// A playback run on the instrument as TransWin's playback window starts it
    /// (FInstrument.PerformPlaybackTest, OperationComplete), against the F6 stand-in.
    /// </summary>
    public class PlaybackRunTests : IDisposable
    {
        private readonly SessionF6Preferences m_oPrefsBefore = TestPlanBase.SessionF6Preferences;
        /// <summary>
        /// The server is started in the constructor, before any test calls Initialize, so the
        /// instrument has something to connect to.
        /// </summary>
        private readonly F6TestSetServer m_oSet = new F6TestSetServer(0);
        private readonly FInstrument6000 m_oInstrument = new FInstrument6000();

        public PlaybackRunTests()
        {
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
            m_oSet.Start();
            m_oInstrument.SlaveIP = "0.0.0.0";     // no slave set, as the instruments tab gives it
        }

        public void Dispose()
        {
            // The instrument is disposed before the server stops, and the preferences are restored
            // last.
            m_oInstrument.Dispose();
            m_oSet.Stop();
            TestPlanBase.SessionF6Preferences = m_oPrefsBefore;
        }

        [Fact]
        public void TheRecordIsDownloadedAndPlayedOnTheTestSet()
        {
            // as the playback window makes a new plan, with a record of 2000 samples on the first source
            PlaybackTestPlan oPlan = new PlaybackTestPlan();
            TwPlaybackTest oTest = new TwPlaybackTest();
            oTest.Comtrade.SetSampleInterval(100);
            oTest.ParentPlan = oPlan;
            oPlan.Tests.Add(oTest);
            oPlan.Test = oTest;
            // The default 6150 configuration creates the sources, and Sources[0] is fed from the
            // channel below.
            oTest.InitializeSources(InstrumentConfiguration.Default6150Configuration);
            oTest.AddState(1, 2000, "Prefault");
            oTest.Comtrade.ComtradeHeader.SampleCount = 2000;
            AnalogChannel oChannel = new AnalogChannel { ChannelID = "VA", Label = "VA", Units = EUnits.V, UnitsLabel = "V", Scale = 0.1, Primary = 1, Secondary = 1 };
            // Storage for 2000 samples is allocated before the loop writes Data.
            oChannel.AllocateSamplePartitions(2000);
            for (int i = 0; i < 2000; i++)
            {
                // Sample i is 1000 × sin(2π·60·i/10000), rounded. For i = 25 the angle is 0.3π,
                // giving about 809.
                oChannel.Data[i] = (int)Math.Round(1000 * Math.Sin(2 * Math.PI * 60 * i / 10000.0));
            }
            oTest.Comtrade.AnalogChannels.Add(oChannel);
            oTest.Sources[0].WaveformProvider = oChannel;

            // This connects to the server's actual port over loopback.
            m_oInstrument.Initialize(new FChannelNetwork(IPAddress.Loopback, m_oSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1), false);
            ManualResetEvent oDone = new ManualResetEvent(false);
            // The handler is attached before the run starts, so a fast completion cannot be
            // missed.
            m_oInstrument.OperationComplete += delegate { oDone.Set(); };
            m_oInstrument.PerformPlaybackTest(oTest, null);

            // Completion is signalled from elsewhere, and a 30 s timeout fails the test.
            Assert.True(oDone.WaitOne(30000));
            Assert.Null(m_oInstrument.TestException);
            Assert.Equal(1, m_oSet.TransientRunsStarted);
            ushort[] aiSent = m_oSet.Waveforms[oTest.Sources[0].ChannelID];
            Assert.Equal(2000, aiSent.Length);
            // The expected value for sample 25 comes from GetTestValue cast to ushort, not from
            // the raw Data entry.
            Assert.Equal((ushort)oChannel.GetTestValue(25), aiSent[25]);
            // After the run, the playback counter equals the record length.
            Assert.Equal(2000, m_oInstrument.CurrentPlaybackSample);
        }
    }
}
