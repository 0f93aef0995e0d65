using System;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Preferences;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The signal generator tab of a playback test: a generated signal added from the add button of the
    /// signals grid joins the test's signals with one harmonic part per state; a baseline formula the engine
    /// cannot parse is reported.
    /// </summary>
    public class WaveGenPanelTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        private readonly SessionPreferences m_oSavedPreferences = TabPanelBase.SessionPreferences;

        public void Dispose()
        {
            TabPanelBase.SessionPreferences = m_oSavedPreferences;
            m_oScope.Dispose();
        }

        [Fact]
        public void AddedSignalJoinsTheTestAndABadFormulaIsReported()
        {
            TabPanelBase.SessionPreferences = m_oScope.Preferences;
            var oTest = new TransientPlaybackTest();
            oTest.InsertStateAt(0, new PlaybackState { StartSample = 1, EndSample = 100, Label = "State 1" });
            var oPanel = new WaveGenPanel();
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "gridSignals");
                var cSignals = oTest.SignalGenerator.GeneratedSignals;
                int icBefore = cSignals.Count;

                // the add button of the header row puts the new signal first
                PointsHost.ClickButton(oGrid, 2, 2);
                UiHost.Pump(200);
                Assert.Equal(icBefore + 1, cSignals.Count);
                GeneratedSignal oSignal = cSignals[0];
                Assert.Equal(oTest.States.Count, oSignal.HarmonicComponents.Count);
                Assert.Equal(oSignal.Label, oGrid[3, 4].Text);

                Assert.True(PointsHost.Type(oGrid, 3, 7, "2*[T]"));
                Assert.Equal("2*[T]", oSignal.BaselineFormula);
                UiHost.Shot("wavegen-panel");

                bool bTaken;
                string sMessage = PointsHost.DismissMessage(() => PointsHost.Type(oGrid, 3, 7, "2*([T]"), out bTaken);
                // the message is all: the text typed stays in the signal
                Assert.NotNull(sMessage);
                Assert.Equal("2*([T]", oSignal.BaselineFormula);
            }
        }
    }
}
