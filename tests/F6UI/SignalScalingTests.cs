/*
 * Drives the COMTRADE panel through its analog grid to check two things: typing a test scaling
 * into row 5, column 13 rescales the first analog channel's test maximum, and text that is not a
 * number is not taken. The fixture replaces the static TabPanelBase.SessionPreferences with a
 * scoped set for the test, and Dispose restores it and deletes the temporary record folder. The
 * record is written and its configuration loaded before its data. Only then is the panel hosted,
 * so the grid binds to channels that already exist.
 */
using System;
using System.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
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
    /// The COMTRADE tab scales a signal for the test: a test scaling typed halves the test maximum shown
    /// beside it; a scaling that is no number is not taken.
    /// </summary>
    public class SignalScalingTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        /// <summary>
        /// Captured when the fixture is built, before the test replaces the shared static, so
        /// Dispose can put the earlier preferences back.
        /// </summary>
        private readonly SessionPreferences m_oSavedPreferences = TabPanelBase.SessionPreferences;
        /// <summary>
        /// A new GUID per fixture gives every instance its own folder for the written record.
        /// </summary>
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "scaling-ui-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            TabPanelBase.SessionPreferences = m_oSavedPreferences;
            m_oScope.Dispose();
            // Recursive delete removes the record files written into the folder along with the
            // folder itself.
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void TestScalingSetsTheTestMaximumAndRefusesText()
        {
            TabPanelBase.SessionPreferences = m_oScope.Preferences;
            var oTest = new TwPlaybackTest();
            oTest.InitializeNewTest(null, null);
            string sFile = ComtradePanelTests.WriteRecord(m_sFolder);
            ComtradeFileIO.ComtradeCfgLoad(sFile, oTest.Comtrade);
            ComtradeFileIO.ComtradeDataLoad(sFile, oTest.Comtrade);
            var oPanel = new ComtradePanel();
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "gridAnalog");
                AnalogChannel oChan = oTest.Comtrade.AnalogChannels[0];
                // Typing 1 first fixes the full maximum at scaling 1, so the 0.5 that follows must
                // halve it: a full maximum of 100 would become 50.
                Assert.True(PointsHost.Type(oGrid, 5, 13, "1"));
                double dfFull = oChan.TestMaximum;

                Assert.True(PointsHost.Type(oGrid, 5, 13, "0.5"));
                Assert.Equal(0.5, oChan.TestScaling);
                Assert.Equal(dfFull / 2, oChan.TestMaximum, 6);
                // Column 14 of the same row shows the test maximum, and it must match the model to
                // 6 decimal places.
                Assert.Equal(oChan.TestMaximum, Convert.ToDouble(oGrid[5, 14].CellValue), 6);
                UiHost.Shot("signal-scaling");

                // text that is no number leaves the scaling as it was
                PointsHost.Type(oGrid, 5, 13, "half");
                // The result of Type is not asserted; what counts is that the scaling and the
                // maximum shown both keep their 0.5 values.
                Assert.Equal(0.5, oChan.TestScaling);
                Assert.Equal(oChan.TestMaximum, Convert.ToDouble(oGrid[5, 14].CellValue), 6);
            }
        }
    }
}
