/*
 * Hosts the older harmonics panel in a plain form. The test is the panel's listener, counting
 * model changes and recording whether ClosePopup was called. One harmonic is added through the
 * header row's button and its percent is typed through PointsHost. A harmonic of 60 is then typed
 * and must leave the model unchanged, while 3 is accepted. Clicking the panel's Close button must
 * reach the listener's ClosePopup.
 */
using System;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The older harmonics editor panel: a harmonic added from its add button and its percent typed; its
    /// Close button asks the listener to close the popup; a harmonic number above the highest is refused.
    /// </summary>
    public class EditHarmonicsPanelTests : IHarmonicsEditorChangeListener, IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        private int m_icChanges;
        /// <summary>
        /// Set only by ClosePopup, so it shows whether the panel's Close button reached the
        /// listener.
        /// </summary>
        private bool m_bClosed;

        public void Dispose()
        {
            m_oScope.Dispose();
        }

        public void NotifyModelChanged()
        {
            m_icChanges++;
        }

        public void SignalSelectionChanged(int ixNewChannel, int ixState)
        {
        }

        public void StateSelectionChanged(int ixNewState)
        {
        }

        public void ClosePopup()
        {
            m_bClosed = true;
        }

        [Fact]
        public void HarmonicIsAddedAndEditedUpToTheHighest()
        {
            var oTest = new TransientPlaybackTest();
            oTest.InsertStateAt(0, new PlaybackState { StartSample = 1, EndSample = 100, Label = "State 1" });
            GeneratedSignal oSignal = oTest.SignalGenerator.InsertNewGeneratedSignal(0);
            using (var oForm = new System.Windows.Forms.Form { Width = 500, Height = 400 })
            {
                var oPanel = new EditHarmonicsPanel(this);
                oForm.Controls.Add(oPanel);
                // The 50 passed here is the highest harmonic allowed, which makes 60 out of range
                // further down.
                oPanel.SetupPanel(oTest, 0, 0, 50, true);
                oForm.Show();
                UiHost.Pump(200);
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "grid1");
                var cHarmonics = oSignal.HarmonicComponents[0].Harmonics;
                int icBefore = cHarmonics.Count;

                // The header row's button adds one harmonic, which becomes the first in the list
                // and appears in grid row 2.
                PointsHost.ClickButton(oGrid, 1, 1);
                Assert.Equal(icBefore + 1, cHarmonics.Count);
                HarmonicInfo oAdded = cHarmonics[0];
                Assert.True(PointsHost.Type(oGrid, 2, 4, "20"));
                Assert.Equal(20, oAdded.Percent.CurrentValue);
                Assert.True(m_icChanges >= 1);
                UiHost.Shot("edit-harmonics-panel");

                // harmonic 60 is above the 50th allowed: the spin cell keeps the harmonic it had
                double dfHarmonic = oAdded.Harmonic.CurrentValue;
                // The result of this Type is not asserted; only the model is checked to have kept
                // its harmonic.
                PointsHost.Type(oGrid, 2, 2, "60");
                Assert.Equal(dfHarmonic, oAdded.Harmonic.CurrentValue);
                // A valid number is then taken, showing that the cell still accepts input after
                // the refusal.
                Assert.True(PointsHost.Type(oGrid, 2, 2, "3"));
                Assert.Equal(3, oAdded.Harmonic.CurrentValue);

                F6PanelHost.Field<Obsaro.UI.Shared.HintPanelButton>(oPanel, "btnClose").PerformClick();
                Assert.True(m_bClosed);
            }
        }
    }
}
