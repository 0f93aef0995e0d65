/*
 * Writes COMTRADE records to disk and loads them back through the file IO classes, each test using
 * its own temporary folder that the constructor creates and Dispose deletes. The first test builds
 * a record in memory, saves its .DAT and .CFG under one base name, then loads the config and then
 * the data into a fresh record, checking the header, time stamps and both channel kinds. The
 * second writes a 1991-style config and ASCII data by hand and checks the values the loader gives
 * to fields that revision lacks.
 */
using System;
using System.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    /// <summary>
    /// COMTRADE export (the dispatcher's .dat/.cfg pair) and import (TransWin opening a record
    /// through ComtradeFileIO).
    /// </summary>
    public class ComtradeFileTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps repeated or parallel runs from sharing files.
        /// </summary>
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "comtrade-" + Guid.NewGuid().ToString("N"));

        public ComtradeFileTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            // The recursive delete also removes the .CFG/.DAT pairs the tests wrote.
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void SavedRecordOpensWithItsChannelsAndSamples()
        {
            Comtrade oRecord = new Comtrade();
            oRecord.ComtradeHeader.StationName = "Obsaro";
            oRecord.ComtradeHeader.RecordingDevice = "1";
            oRecord.ComtradeHeader.LineFrequency = 50;
            oRecord.ComtradeHeader.FirstSampleDateTime = new DateTime(2021, 3, 5, 19, 7, 1);
            oRecord.ComtradeHeader.FirstSampleTimeFraction = 250;
            ComtradeSampleRate oRate = new ComtradeSampleRate();
            oRate.Rate = 1000;
            oRate.EndSample = 3;
            oRecord.ComtradeHeader.ComtradeSampleRates.Add(oRate);
            oRecord.AnalogChannels.Add(new AnalogChannel { ChannelID = "IA", Label = "IA", Units = EUnits.kA, UnitsLabel = "kA", Scale = 0.5, Offset = 1,
                Primary = 600, Secondary = 5, ChannelPS = EChannelPS.Secondary, SampleRangeMinimum = -100, SampleRangeMaximum = 100, Data = new[] { 10, -20, 30 } });
            oRecord.DigitalChannels.Add(new DigitalChannel { ChannelID = "LP1", Label = "Trip", NormalState = ENormalState.One, Data = new[] { false, true, true } });
            // Base path without extension: the save calls are given it with .DAT and .CFG added,
            // while the load calls take the bare base path.
            string sFile = Path.Combine(m_sFolder, "REC");
            ComtradeDataFileIO.ComtradeDataSave(sFile + ".DAT", oRecord, EComtradeDatFormat.AsciiFormat);
            ComtradeCfgFileIO.ComtradeCfgSave(sFile + ".CFG", oRecord, EComtradeDatFormat.AsciiFormat);

            Comtrade oOpened = new Comtrade();
            ComtradeFileIO.ComtradeCfgLoad(sFile, oOpened);
            ComtradeFileIO.ComtradeDataLoad(sFile, oOpened);

            ComtradeHeader oHeader = oOpened.ComtradeHeader;
            Assert.Equal("Obsaro", oHeader.StationName);
            // The file reads back as revision 1999, although the record never set a version.
            Assert.Equal(1999, oHeader.ComtradeVersion);
            Assert.Equal(50, oHeader.LineFrequency);
            // Both values come from the single rate entry: 1000 samples per second, ending at
            // sample 3.
            Assert.Equal(1000, oHeader.MaxSampleRate);
            Assert.Equal(3, oHeader.SampleCount);
            Assert.Equal(new DateTime(2021, 3, 5, 19, 7, 1), oHeader.FirstSampleDateTime);
            Assert.Equal(250, oHeader.FirstSampleTimeFraction);
            // At 1000 samples per second, consecutive samples are 1/1000 s apart, which is 1000
            // µs. The three stamps are therefore 0, 1000 and 2000.
            Assert.Equal(new[] { 0, 1000, 2000 }, oOpened.TimeStamps);

            AnalogChannel oAnalog = Assert.Single(oOpened.AnalogChannels);
            // The ID reads back as Analog1 rather than the saved IA, yet FindAnalogChannelByName
            // still finds the channel under IA.
            Assert.Equal("Analog1", oAnalog.ChannelID);
            Assert.Same(oAnalog, oOpened.FindAnalogChannelByName("IA"));
            Assert.Equal(EUnits.kA, oAnalog.Units);
            // IsCurrent follows from the kA units that were saved.
            Assert.True(oAnalog.IsCurrent);
            Assert.Equal(new[] { 0.5, 1, 600, 5 }, new[] { oAnalog.Scale, oAnalog.Offset, oAnalog.Primary, oAnalog.Secondary });
            Assert.Equal(EChannelPS.Secondary, oAnalog.ChannelPS);
            Assert.Equal(new[] { 10, -20, 30 }, oAnalog.Data);
            // 30 * 0.5 + 1
            Assert.Equal(16, oAnalog.SignalMaximumSecondary);

            DigitalChannel oDigital = Assert.Single(oOpened.DigitalChannels);
            Assert.Equal("Trip", oDigital.Label);
            Assert.Equal(ENormalState.One, oDigital.NormalState);
            Assert.Equal(new[] { false, true, true }, oDigital.Data);
        }

        [Fact]
        public void A1991RecordReadsWithoutRevisionYearRatiosOrTimeMultiplier()
        {
            string sFile = Path.Combine(m_sFolder, "OLD");
            // A 1991 config has no revision year after the station line and no time-multiplier
            // line after the file type. Its analog lines end at min/max, without primary,
            // secondary or PS fields. The date is read day first, so 01/02/2003 becomes 1
            // February, and the .000700 fraction stays out of FirstSampleDateTime.
            File.WriteAllText(sFile + ".CFG", "Station,Dev\r\n3,2A,1D\r\n1,VA,A,,kV,0.5,0,0,-2048,2047\r\n2,Freq,,,Hz,1,0,0,0,100\r\n1,Trip,1\r\n60\r\n1\r\n960,3\r\n01/02/2003,04:05:06.000700\r\n01/02/2003,04:05:06.000800\r\nASCII\r\n");
            // Each row holds the sample number, the time stamp, the two analog values and the
            // digital state.
            File.WriteAllText(sFile + ".DAT", "1,0,10,60,0\r\n2,1042,-20,60,1\r\n3,2083,30,61,1\r\n");

            Comtrade oOpened = new Comtrade();
            ComtradeFileIO.ComtradeCfgLoad(sFile, oOpened);
            ComtradeFileIO.ComtradeDataLoad(sFile, oOpened);

            Assert.Equal(1991, oOpened.ComtradeHeader.ComtradeVersion);
            // With no multiplier line, the multiplier comes back as 1.
            Assert.Equal(1.0, oOpened.ComtradeHeader.TimeStampMultiplier);
            Assert.Equal(new DateTime(2003, 2, 1, 4, 5, 6), oOpened.ComtradeHeader.FirstSampleDateTime);
            AnalogChannel oVoltage = oOpened.AnalogChannels[0];
            Assert.True(oVoltage.IsVoltage);
            // Without ratio fields, primary, secondary and test scaling all come back as 1.
            Assert.Equal(new[] { 1.0, 1.0, 1.0 }, new[] { oVoltage.Primary, oVoltage.Secondary, oVoltage.TestScaling });
            // The raw limits follow the data (-20 and 30), not the -2048..2047 range the config
            // declares.
            Assert.Equal(-20, oVoltage.RawMinimum);
            Assert.Equal(30, oVoltage.RawMaximum);
            // Hz matches no unit kind, so the channel is custom and keeps the text as its units.
            Assert.True(oOpened.AnalogChannels[1].IsCustom);
            Assert.Equal("Hz", oOpened.AnalogChannels[1].UnitsAsString());
            Assert.Equal(ENormalState.One, oOpened.DigitalChannels[0].NormalState);
            Assert.Equal(new[] { false, true, true }, oOpened.DigitalChannels[0].Data);
        }
    }
}
