using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Obsaro.Preferences;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The COMTRADE tab of a playback test: a record opened from its .cfg/.dat shows its channels, and a
    /// transformer ratio term is edited; a term below 1 is refused.
    /// </summary>
    public class ComtradePanelTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        private readonly SessionPreferences m_oSavedPreferences = TabPanelBase.SessionPreferences;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "comtrade-ui-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            TabPanelBase.SessionPreferences = m_oSavedPreferences;
            m_oScope.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        /// <summary> A tiny record: one voltage, one trip contact, 40 samples at 1 kHz. </summary>
        internal static string WriteRecord(string sFolder)
        {
            Directory.CreateDirectory(sFolder);
            string sFile = Path.Combine(sFolder, "REC");
            File.WriteAllText(sFile + ".CFG", "Station,Dev,1999\r\n2,1A,1D\r\n1,VA,A,,V,0.5,0,0,-2048,2047,1,1,S\r\n1,Trip,,,1\r\n50\r\n1\r\n1000,40\r\n01/02/2003,04:05:06.000000\r\n01/02/2003,04:05:06.001000\r\nASCII\r\n1\r\n");
            var oData = new System.Text.StringBuilder();
            for (int ix = 0; ix < 40; ix++)
                oData.AppendFormat("{0},{1},{2},{3}\r\n", ix + 1, ix * 1000, (ix % 4 - 1) * 100, ix < 20 ? 0 : 1);
            File.WriteAllText(sFile + ".DAT", oData.ToString());
            return sFile;
        }

        [Fact]
        public void OpenedRecordShowsItsChannelsAndRefusesARatioBelowOne()
        {
            TabPanelBase.SessionPreferences = m_oScope.Preferences;
            var oTest = new TwPlaybackTest();
            oTest.InitializeNewTest(null, null);
            string sFile = WriteRecord(m_sFolder);
            ComtradeFileIO.ComtradeCfgLoad(sFile, oTest.Comtrade);
            ComtradeFileIO.ComtradeDataLoad(sFile, oTest.Comtrade);
            var oPanel = new ComtradePanel();
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "gridAnalog");
                AnalogChannel oChan = oTest.Comtrade.AnalogChannels[0];
                Assert.Equal("VA", oGrid[5, 3].Text);

                UiHost.Shot("comtrade-panel");
                Assert.True(PointsHost.Type(oGrid, 5, 8, "1000"));
                Assert.Equal(1000, oChan.Primary);

                bool bTaken;
                string sMessage = PointsHost.DismissMessage(() => PointsHost.Type(oGrid, 5, 9, "0"), out bTaken);
                Assert.NotNull(sMessage);
                Assert.Equal(1, oChan.Secondary);
                oGrid.CurrentCell.CancelEdit();
            }
        }

        [Fact]
        public void WithUnusedChannelsHiddenASourceGoesToTheChannelOfTheClickedRow()
        {
            TabPanelBase.SessionPreferences = m_oScope.Preferences;
            var oTest = new TwPlaybackTest();
            oTest.InitializeNewTest(null, null);
            // two voltages, VA not used in playback
            Directory.CreateDirectory(m_sFolder);
            string sFile = Path.Combine(m_sFolder, "REC2");
            File.WriteAllText(sFile + ".CFG", "Station,Dev,1999\r\n2,2A,0D\r\n1,VA,A,,V,0.5,0,0,-2048,2047,1,1,S\r\n2,VB,B,,V,0.5,0,0,-2048,2047,1,1,S\r\n50\r\n1\r\n1000,40\r\n01/02/2003,04:05:06.000000\r\n01/02/2003,04:05:06.001000\r\nASCII\r\n1\r\n");
            var oData = new System.Text.StringBuilder();
            for (int ix = 0; ix < 40; ix++)
                oData.AppendFormat("{0},{1},{2},{3}\r\n", ix + 1, ix * 1000, (ix % 4 - 1) * 100, (ix % 4 - 2) * 100);
            File.WriteAllText(sFile + ".DAT", oData.ToString());
            ComtradeFileIO.ComtradeCfgLoad(sFile, oTest.Comtrade);
            ComtradeFileIO.ComtradeDataLoad(sFile, oTest.Comtrade);
            AnalogChannel oVA = oTest.Comtrade.AnalogChannels[0];
            AnalogChannel oVB = oTest.Comtrade.AnalogChannels[1];
            oVA.InUse = false;
            oVB.InUse = true;
            Source oSource = oTest.Sources.Cast<Source>().First(s => s.IsVoltageSource);
            var oPanel = new ComtradePanel();
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                LinkLabel oHideUnused = F6PanelHost.Field<LinkLabel>(oPanel, "lnkShowHideUnused");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(oHideUnused, new object[] { new LinkLabelLinkClickedEventArgs(oHideUnused.Links[0]) });
                UiHost.Pump(200);
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "gridAnalog");
                Assert.Equal("VB", oGrid[5, 3].Text);

                // VB's source button opens the source menu, and the voltage source is chosen in it
                PointsHost.ClickButton(oGrid, 5, 7);
                typeof(ComtradePanel).GetMethod("sourceMenu_click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(oPanel, new object[] { new BarItem { Tag = oSource }, EventArgs.Empty });
                UiHost.Pump(200);
                Assert.Same(oVB, oSource.WaveformProvider);
            }
        }
    }
}
