using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.UI;
using Obsaro.Preferences;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The plots tab of a playback test: outside editing its Edit menu refuses (disables) the region edits;
    /// once all signals are put under the cursors, the region between the first two is copied after the record
    /// and undone.
    /// </summary>
    public class PlotSignalsEditingPanelTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        private readonly SessionPreferences m_oSavedPreferences = TabPanelBase.SessionPreferences;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "plot-edit-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            TabPanelBase.SessionPreferences = m_oSavedPreferences;
            m_oScope.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void RegionEditsAreOfferedOnlyWhileEditingSignals()
        {
            TabPanelBase.SessionPreferences = m_oScope.Preferences;
            var oTest = new TwPlaybackTest();
            oTest.InitializeNewTest(null, null);
            string sFile = ComtradePanelTests.WriteRecord(m_sFolder);
            ComtradeFileIO.ComtradeCfgLoad(sFile, oTest.Comtrade);
            ComtradeFileIO.ComtradeDataLoad(sFile, oTest.Comtrade);
            var oPanel = new PlotSignalsEditingPanel();
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                PopupMenu oMenu = F6PanelHost.Field<PopupMenu>(oPanel, "m_oEditMenu");
                ParentBarItem oEdit = oMenu.ParentBarItem;

                F6PanelHost.Field<Button>(oPanel, "btnEdit").PerformClick();
                Assert.False(oEdit.Items[5].Enabled);
                oMenu.ShownMenu.Close();

                oEdit.Items[0].PerformClick();
                UiHost.Pump(200);
                F6PanelHost.Field<Button>(oPanel, "btnEdit").PerformClick();
                Assert.True(oEdit.Items[0].Checked);
                Assert.True(oEdit.Items[5].Enabled);
                UiHost.Shot("plot-signals-editing");
                oMenu.ShownMenu.Close();

                int icSamples = oTest.Comtrade.ComtradeHeader.SampleCount;
                oEdit.Items[5].PerformClick();
                UiHost.Pump(200);
                Assert.Equal(icSamples + 4, oTest.Comtrade.ComtradeHeader.SampleCount);
                F6PanelHost.Field<Button>(oPanel, "btnEdit").PerformClick();
                oMenu.ShownMenu.Close();
                oEdit.Items[11].PerformClick();
                UiHost.Pump(200);
                Assert.Equal(icSamples, oTest.Comtrade.ComtradeHeader.SampleCount);
            }
        }

        /// <summary>
        /// The record's last region moved with repeats onto itself is forced to its end: the copy
        /// follows the region, for the analog and the digital signal alike.
        /// </summary>
        [Fact]
        public void ARepeatedMoveOfTheLastRegionAppendsItsCopy()
        {
            var oRecord = new Comtrade();
            string sFile = ComtradePanelTests.WriteRecord(m_sFolder);
            ComtradeFileIO.ComtradeCfgLoad(sFile, oRecord);
            ComtradeFileIO.ComtradeDataLoad(sFile, oRecord);
            foreach (ComtradeChannelBase oChannel in oRecord.Channels)
                oChannel.MoveRange(36, 40, 38, 2);

            Assert.Equal(new[] { -100, 0, 100, 200, -100, 0, 100, 200 }, oRecord.AnalogChannels[0].Data.Skip(36));
            Assert.Equal(new[] { true, true, true, true, true, true, true, true }, oRecord.DigitalChannels[0].Data.Skip(36));
        }
    }
}
