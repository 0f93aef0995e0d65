using System;
using System.IO;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Preferences;
using Xunit;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// A COMTRADE record opened as TransWin's playback window opens one: the record read into a new
    /// playback test and its sources set up from its .TST companion (ComtradeFileIO.TSTLoad).
    /// </summary>
    public class PlaybackRecordImportTests : IDisposable
    {
        private readonly SessionF6Preferences m_oPrefsBefore = TestPlanBase.SessionF6Preferences;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "tw-rec-" + Guid.NewGuid().ToString("N"));

        public PlaybackRecordImportTests()
        {
            Directory.CreateDirectory(m_sFolder);
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
        }

        public void Dispose()
        {
            TestPlanBase.SessionF6Preferences = m_oPrefsBefore;
            Directory.Delete(m_sFolder, true);
        }

        /// <summary>
        /// Without a .TST the test takes the default sources, each voltage and current source
        /// playing a channel of the record.
        /// </summary>
        [Fact]
        public void ARecordWithoutTSTGetsTheDefaultSourcesPlayingItsChannels()
        {
            Comtrade oRecord = new Comtrade();
            oRecord.ComtradeHeader.StationName = "Obsaro";
            oRecord.ComtradeHeader.RecordingDevice = "1";
            oRecord.ComtradeHeader.LineFrequency = 60;
            ComtradeSampleRate oRate = new ComtradeSampleRate { Rate = 10000, EndSample = 4 };
            oRecord.ComtradeHeader.ComtradeSampleRates.Add(oRate);
            oRecord.AnalogChannels.Add(new AnalogChannel { ChannelID = "VA", Label = "VA", Units = EUnits.V, UnitsLabel = "V", Scale = 1, Primary = 1, Secondary = 1, Data = new[] { 0, 10, 0, -10 } });
            oRecord.AnalogChannels.Add(new AnalogChannel { ChannelID = "IA", Label = "IA", Units = EUnits.A, UnitsLabel = "A", Scale = 1, Primary = 1, Secondary = 1, Data = new[] { 0, 2, 0, -2 } });
            string sFile = Path.Combine(m_sFolder, "REC");
            ComtradeDataFileIO.ComtradeDataSave(sFile + ".DAT", oRecord, EComtradeDatFormat.AsciiFormat);
            ComtradeCfgFileIO.ComtradeCfgSave(sFile + ".CFG", oRecord, EComtradeDatFormat.AsciiFormat);

            TwPlaybackTest oTest = new TwPlaybackTest();
            ComtradeFileIO.ComtradeCfgLoad(sFile, oTest.Comtrade);
            ComtradeFileIO.ComtradeDataLoad(sFile, oTest.Comtrade);
            ComtradeFileIO.TSTLoad(sFile, oTest, oTest.Comtrade);

            Assert.NotNull(oTest.Configuration);
            Assert.True(oTest.Sources.Count >= 2);
            Assert.All(oTest.Sources, o => Assert.Same(oTest, o.ParentTest));
            Source oVoltage = oTest.Sources.First(o => o.IsVoltageSource);
            Source oCurrent = oTest.Sources.First(o => !o.IsVoltageSource);
            Assert.Same(oTest.Comtrade.FindAnalogChannelByName("VA"), oVoltage.WaveformProvider);
            Assert.Same(oTest.Comtrade.FindAnalogChannelByName("IA"), oCurrent.WaveformProvider);
            Assert.Empty(oTest.Timers);
        }

        /// <summary>
        /// A text-format PL4 record (first character a space) reads all its samples, as the window's
        /// PL4 import does before TSTLoad.
        /// </summary>
        [Fact]
        public void ATextPL4RecordReadsItsSamples()
        {
            Func<string, int, string> F = (s, w) => s.PadLeft(w) + " ";
            string sText = " " + F("1", 7) + F("STATION", 16) + F("2", 7) + F("2", 7) + F("4", 7) + F("0", 7)
                + " " + " " + F("VA", 6) + F("IA", 6) + " "
                + F("1", 7) + F("0", 7) + F("2", 7) + F("0", 7)
                + F("0.0001", 7) + F("10", 7) + F("1", 7)
                + F("0.0002", 7) + F("0", 7) + F("2", 7)
                + F("0.0003", 7) + F("-10", 7) + F("3", 7);
            string sFile = Path.Combine(m_sFolder, "REC");
            File.WriteAllText(sFile + ".PL4", sText);

            TwPlaybackTest oTest = new TwPlaybackTest();
            new PL4FileIO(sFile, oTest.Comtrade).Load();

            Assert.Equal(new[] { 100, 200, 300 }, oTest.Comtrade.TimeStamps);
            AnalogChannel oVA = oTest.Comtrade.AnalogChannels[0];
            Assert.Equal("VA", oVA.Label);
            Assert.Equal(new[] { 10.0, 0.0, -10.0 }, oVA.Data.Select(i => Math.Round(i * oVA.Scale + oVA.Offset, 3)));
        }
    }
}
