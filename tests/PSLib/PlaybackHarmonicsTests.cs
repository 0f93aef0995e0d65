using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.UI;
using Obsaro.PSLib.UI;
using Obsaro.Tests.F6UI;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// A playback test added from a COMTRADE record (the add-test menu's COMTRADE item) takes the
    /// states of the record's .TST; a generated signal's harmonics are edited in one of them from
    /// the Wave generation tab.
    /// </summary>
    public class PlaybackHarmonicsTests : IDisposable
    {
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "ps-rec-" + Guid.NewGuid().ToString("N"));

        public PlaybackHarmonicsTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            Directory.Delete(m_sFolder, true);
        }

        /// <summary>A record of one voltage channel with a .TST of three states; gives its .cfg.</summary>
        internal static string WriteRecord(string sFolder, string sName = "REC", int icSamples = 6)
        {
            Comtrade oRecord = new Comtrade();
            oRecord.ComtradeHeader.StationName = "Obsaro";
            oRecord.ComtradeHeader.RecordingDevice = "1";
            oRecord.ComtradeHeader.LineFrequency = 60;
            oRecord.ComtradeHeader.ComtradeSampleRates.Add(new ComtradeSampleRate { Rate = 1200, EndSample = icSamples });
            oRecord.AnalogChannels.Add(new AnalogChannel { ChannelID = "VA", Label = "VA", Units = EUnits.V, UnitsLabel = "V", Scale = 1, Primary = 1, Secondary = 1, Data = new[] { 0, 10, 0, -10, 0, 10, 0, 10, 0, -10, 0, 10 }.Take(icSamples).ToArray() });
            string sFile = Path.Combine(sFolder, sName);
            ComtradeDataFileIO.ComtradeDataSave(sFile + ".DAT", oRecord, EComtradeDatFormat.AsciiFormat);
            ComtradeCfgFileIO.ComtradeCfgSave(sFile + ".cfg", oRecord, EComtradeDatFormat.AsciiFormat);
            File.WriteAllLines(sFile + ".TST", new[] { "V=$$ 1.0", "I=$$F6150", "P=$$0", "T=$$1", "A=$$1", "D=$$0", "N=$$0", "U=$$0", "W=$$", "B=$$1",
                "S=$$VA|VB|VC|IA|IB|IC||||||", "TA_ACHAN=$$VA|1|VA|1|1", "TA_DCHAN=$$", "TA_TIMER=$$",
                "TA_STATES=$$1|2|1||0|0|0|0", "3|4|1||0|0|0|0", "5|6|1||0|0|0|0", "NC=", "" });
            return sFile + ".cfg";
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control oParent)
        {
            return oParent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Runs fnAct, which opens the file dialog, and opens sFile in it.</summary>
        internal static void OpenInFileDialog(Action fnAct, string sFile)
        {
            Form[] aoBefore = Application.OpenForms.OfType<Form>().ToArray();
            Timer oTimer = new Timer { Interval = 100 };
            oTimer.Tick += (s, e) =>
            {
                Form oDialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && !aoBefore.Contains(f));
                if (oDialog == null)
                    return;
                oTimer.Stop();
                All(oDialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
                All(oDialog).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
            oTimer.Start();
            try
            {
                fnAct();
            }
            finally
            {
                oTimer.Dispose();
            }
        }

        [Fact]
        public void ARecordsStepAddedWhileThePlaybackComtradeTabIsShownShowsAllItsChannelRows()
        {
            AddARecordsStepAfterAnEmptyOneShownOnTheComtradeTab(false);
        }

        [Fact]
        public void ARecordsStepAddedFromThePlanTabShowsAllItsChannelRowsWhenItsStepTabIsClicked()
        {
            AddARecordsStepAfterAnEmptyOneShownOnTheComtradeTab(true);
        }

        /// <summary>
        /// An empty playback step shown on Details > Comtrade, then a record's step added there or
        /// from the plan tab (bFromThePlanTab, its step tab then clicked): the record's rows show.
        /// </summary>
        private void AddARecordsStepAfterAnEmptyOneShownOnTheComtradeTab(bool bFromThePlanTab)
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                oMainForm.Show();
                oMainForm.Size = new System.Drawing.Size(1270, 1000);
                oMainForm.PSDispatcher.InsertTests(EPSTestStepType.TransientPlayback, -1);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                ComtradePanel oPanel = (ComtradePanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ETransTabs.Comtrade, true);
                UiHost.Pump(300);
                if (bFromThePlanTab)
                    oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.TestPlan);
                OpenInFileDialog(() => oMainForm.PSDispatcher.InsertTests(EPlaybackFile.Comtrade, -1), WriteRecord(m_sFolder));
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                // the step tab clicked shows the panel of playback steps again, activated anew
                if (bFromThePlanTab)
                    oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                UiHost.Pump(300);
                // the grid of the step shown before had its header rows only; the record's row fits too
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "gridAnalog");
                Assert.Equal(oGrid.ExactHeight + StyledGrid.HScrollbarHeight, oGrid.Height);
            }
        }

        [Fact]
        public void HarmonicsOfAStateOfARecordsPlaybackAreEdited()
        {
            string sRecord = WriteRecord(m_sFolder);
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                oMainForm.Show();
                UiHost.Pump(200);
                OpenInFileDialog(() => oMainForm.PSDispatcher.InsertTests(EPlaybackFile.Comtrade, -1), sRecord);
                TransientPlaybackTest oTest = Assert.IsType<TransientPlaybackTest>(oMainForm.PSDispatcher.Test);
                Assert.Equal(3, oTest.States.Count);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                UiHost.Pump(200);
                WaveGenPanel oPanel = (WaveGenPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ETransTabs.WaveGen, true);
                UiHost.Pump(300);

                // a signal added from the signals grid's header, then the harmonics of its second state
                PointsHost.ClickButton(F6PanelHost.Field<BoundGrid>(oPanel, "gridSignals"), 2, 2);
                PointsHost.WithDialog<EditHarmonicsDialog>(() => PointsHost.ClickButton(F6PanelHost.Field<BoundGrid>(oPanel, "gridHarmonics"), 7, 6), oDialog =>
                {
                    BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oDialog, "grid1");
                    PointsHost.ClickButton(oGrid, 1, 1);
                    Assert.True(PointsHost.Type(oGrid, 2, 5, "80"));
                    UiHost.Shot("suite-harmonics");
                    F6PanelHost.Field<Button>(oDialog, "btnClose").PerformClick();
                });
                HarmonicInfo oHarmonic = oTest.SignalGenerator.GeneratedSignals[0].HarmonicComponents[1].Harmonics.Single();
                Assert.Equal(80, oHarmonic.Percent.CurrentValue);
                Assert.Empty(oTest.SignalGenerator.GeneratedSignals[0].HarmonicComponents[0].Harmonics);
            }
        }
    }
}
