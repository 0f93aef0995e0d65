using System;
using System.IO;
using Obsaro.F6.Model.Comtrade;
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
    /// The virtual signals tab of a playback test with a COMTRADE record: a generated signal of the test is
    /// listed, and its name and its formula over the record's channel typed in the panel reach the test's signal.
    /// </summary>
    public class VirtualSignalsPanelTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        private readonly SessionPreferences m_oSavedPreferences = TabPanelBase.SessionPreferences;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "virtual-ui-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            TabPanelBase.SessionPreferences = m_oSavedPreferences;
            m_oScope.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void VirtualSignalTakesNameAndFormulaTypedInThePanel()
        {
            TabPanelBase.SessionPreferences = m_oScope.Preferences;
            var oTest = new TwPlaybackTest();
            oTest.InitializeNewTest(null, null);
            string sFile = ComtradePanelTests.WriteRecord(m_sFolder);
            ComtradeFileIO.ComtradeCfgLoad(sFile, oTest.Comtrade);
            ComtradeFileIO.ComtradeDataLoad(sFile, oTest.Comtrade);
            oTest.SignalGenerator.InsertNewGeneratedSignal(0);
            GeneratedSignal oSignal = oTest.SignalGenerator.GeneratedSignals[0];
            var oPanel = new VirtualSignalsPanel();
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "gridAnalog");
                // two header rows, then one row per generated signal
                Assert.Equal(3, oGrid.RowCount);

                Assert.True(PointsHost.Type(oGrid, 3, 3, "Sum"));
                Assert.True(PointsHost.Type(oGrid, 3, 4, "2*[VA]"));
                Assert.Equal("Sum", oTest.SignalGenerator.GeneratedSignals[0].Label);
                Assert.Equal("2*[VA]", oSignal.BaselineFormula);
                UiHost.Shot("virtual-signals-panel");
            }
        }
    }
}
