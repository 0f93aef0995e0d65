using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class GeneratedSignalTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();

        public void Dispose()
        {
            m_oPreferences.Dispose();
        }

        [Fact]
        public void AGeneratedSignalComputesItsBaselineFormulaAtEachSample()
        {
            TransientPlaybackTest oTest = new TransientPlaybackTest();
            oTest.InsertStateAt(0, new PlaybackState { StartSample = 1, EndSample = 5, Label = "State 1" });
            GeneratedSignal oSignal = oTest.SignalGenerator.InsertNewGeneratedSignal(0);
            // [T] is the time of the sample in seconds.
            oSignal.BaselineFormula = "[T] * 1000 - 2";

            oSignal.GenerateSignal(1000.0, new List<AnalogChannel>(), null, oTest.SignalGenerator.GeneratedSignals, 0, new[] { 5 });

            Assert.Equal(new[] { -2.0, -1.0, 0.0, 1.0, 2.0 }, oSignal.Data);
            Assert.Equal(-2.0, oSignal.Min);
            Assert.Equal(2.0, oSignal.TestMaximum);
        }

        [Fact]
        public void AGeneratedSignalReadsARecordedChannelShorterThanItsStates()
        {
            TransientPlaybackTest oTest = new TransientPlaybackTest();
            oTest.InsertStateAt(0, new PlaybackState { StartSample = 1, EndSample = 5, Label = "State 1" });
            GeneratedSignal oSignal = oTest.SignalGenerator.InsertNewGeneratedSignal(0);
            oSignal.BaselineFormula = "[VA] * 2";
            // two recorded samples spread over the state's five: the last ones read the last recorded sample
            AnalogChannel oChannel = new AnalogChannel { ChannelID = "VA", Label = "VA", Units = EUnits.V, UnitsLabel = "V", Scale = 1, Primary = 1, Secondary = 1, TestScaling = 1, Data = new[] { 10, 20 } };
            oChannel.ResampledData = oChannel.Data;

            oSignal.GenerateSignal(1000.0, new List<AnalogChannel> { oChannel }, null, oTest.SignalGenerator.GeneratedSignals, 0, new[] { 5 });

            Assert.Equal(new[] { 20.0, 20.0, 40.0, 40.0, 40.0 }, oSignal.Data);
        }
    }
}
