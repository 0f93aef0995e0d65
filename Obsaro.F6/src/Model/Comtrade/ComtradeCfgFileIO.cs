using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Obsaro.F6.Model.Comtrade
{
    /// <summary>
    /// Static methods for reading and writing Comtrade configuration (.CFG) files.
    /// </summary>
    public class ComtradeCfgFileIO
    {
        private static readonly CultureInfo s_oInvariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// Loads a .CFG file into a new header and new channels of the Comtrade. Files without a
        /// revision year are read as 1991 files.
        /// </summary>
        /// <param name="filename">The CFG file name</param>
        /// <param name="oComtrade">The Comtrade to fill</param>
        public static void ComtradeCfgLoad(string filename, Comtrade oComtrade)
        {
            string[] asLines = File.ReadAllLines(filename, Encoding.ASCII);
            int ixLine = 0;

            ComtradeHeader oHeader = new ComtradeHeader();
            oHeader.ParentComtrade = oComtrade;
            oComtrade.ComtradeHeader = oHeader;

            // station_name,rec_dev_id,rev_year
            string[] asFields = SplitLine(asLines[ixLine++]);
            oHeader.StationName = asFields[0];
            oHeader.RecordingDevice = asFields.Length > 1 ? asFields[1] : string.Empty;
            oHeader.ComtradeVersion = (asFields.Length > 2 && asFields[2].Length > 0) ? ToInt(asFields[2]) : 1991;

            // TT,##A,##D
            asFields = SplitLine(asLines[ixLine++]);
            int icAnalog = ToInt(asFields[1].TrimEnd('A', 'a'));
            int icDigital = ToInt(asFields[2].TrimEnd('D', 'd'));

            // An,ch_id,ph,ccbm,uu,a,b,skew,min,max[,primary,secondary,PS]
            for (int i = 0; i < icAnalog; i++)
            {
                asFields = SplitLine(asLines[ixLine++]);
                AnalogChannel oChannel = new AnalogChannel();
                oChannel.ChannelID = "Analog" + asFields[0];
                oChannel.Label = asFields[1];
                oChannel.ChannelPhase = asFields[2];
                oChannel.CircuitComponent = asFields[3];
                oChannel.UnitsLabel = asFields[4];
                oChannel.Units = ProcessUnits(asFields[4]);
                oChannel.Scale = ToDouble(asFields[5]);
                oChannel.Offset = ToDouble(asFields[6]);
                oChannel.Skew = asFields[7].Length > 0 ? ToDouble(asFields[7]) : 0.0;
                oChannel.SampleRangeMinimum = ToInt(asFields[8]);
                oChannel.SampleRangeMaximum = ToInt(asFields[9]);
                oChannel.Primary = 1.0;
                oChannel.Secondary = 1.0;
                if (asFields.Length > 12)
                {
                    oChannel.Primary = ToDouble(asFields[10]);
                    oChannel.Secondary = ToDouble(asFields[11]);
                    oChannel.ChannelPS = (asFields[12].ToUpperInvariant() == "S") ? EChannelPS.Secondary : EChannelPS.Primary;
                }
                oChannel.TestScaling = 1.0;
                oComtrade.AnalogChannels.Add(oChannel);
            }

            // Dn,ch_id,ph,ccbm,y (1991: Dn,ch_id,y)
            for (int i = 0; i < icDigital; i++)
            {
                asFields = SplitLine(asLines[ixLine++]);
                DigitalChannel oChannel = new DigitalChannel();
                oChannel.ChannelID = "Digital" + asFields[0];
                oChannel.Label = asFields[1];
                string sNormalState = asFields[asFields.Length - 1];
                if (asFields.Length > 4)
                {
                    oChannel.ChannelPhase = asFields[2];
                    oChannel.CircuitComponent = asFields[3];
                }
                oChannel.NormalState = (sNormalState == "1") ? ENormalState.One : ENormalState.Zero;
                oComtrade.DigitalChannels.Add(oChannel);
            }

            // lf
            oHeader.LineFrequency = ToDouble(SplitLine(asLines[ixLine++])[0]);

            // nrates, then samp,endsamp once per rate; with no rates one line still follows
            int icRates = ToInt(SplitLine(asLines[ixLine++])[0]);
            for (int i = 0; i < Math.Max(icRates, 1); i++)
            {
                asFields = SplitLine(asLines[ixLine++]);
                ComtradeSampleRate oRate = new ComtradeSampleRate();
                oRate.Rate = ToDouble(asFields[0]);
                oRate.EndSample = ToInt(asFields[1]);
                oRate.RateMultiplier = 1;
                oRate.ParentHeader = oHeader;
                oHeader.ComtradeSampleRates.Add(oRate);
            }

            // dd/mm/yyyy,hh:mm:ss.ssssss for the first sample and the trigger
            oHeader.FirstSampleDateTimeComposite = asLines[ixLine++].Trim();
            oHeader.TriggerDateTimeComposite = asLines[ixLine++].Trim();

            // ft, then timemult (1999)
            ixLine++;
            oHeader.TimeStampMultiplier = 1.0;
            if (ixLine < asLines.Length && asLines[ixLine].Trim().Length > 0)
            {
                oHeader.TimeStampMultiplier = ToDouble(SplitLine(asLines[ixLine])[0]);
            }
        }

        /// <summary>
        /// Saves the Comtrade's header and channel definitions as a 1999 .CFG file.
        /// </summary>
        /// <param name="filename">The CFG file name</param>
        /// <param name="oComtrade">The Comtrade to save</param>
        /// <param name="eFormat">The format of the matching .DAT file</param>
        public static void ComtradeCfgSave(string filename, Comtrade oComtrade, EComtradeDatFormat eFormat)
        {
            ComtradeHeader oHeader = oComtrade.ComtradeHeader;
            StreamWriter outFile = null;
            try
            {
                outFile = new StreamWriter(filename, false, Encoding.ASCII);
                outFile.NewLine = "\r\n";

                outFile.WriteLine(string.Format(s_oInvariant, "{0},{1},{2}", oHeader.StationName, oHeader.RecordingDevice, 1999));
                outFile.WriteLine(string.Format(s_oInvariant, "{0},{1}A,{2}D", oComtrade.Count, oComtrade.AnalogChannels.Count, oComtrade.DigitalChannels.Count));

                int iIndex = 1;
                foreach (AnalogChannel oChannel in oComtrade.AnalogChannels)
                {
                    outFile.WriteLine(string.Format(s_oInvariant, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}",
                        iIndex++, oChannel.Label, oChannel.ChannelPhase, oChannel.CircuitComponent, oChannel.UnitsAsString(),
                        oChannel.Scale, oChannel.Offset, oChannel.Skew, oChannel.SampleRangeMinimum, oChannel.SampleRangeMaximum,
                        oChannel.Primary, oChannel.Secondary, oChannel.ChannelPS == EChannelPS.Secondary ? "S" : "P"));
                }

                iIndex = 1;
                foreach (DigitalChannel oChannel in oComtrade.DigitalChannels)
                {
                    outFile.WriteLine(string.Format(s_oInvariant, "{0},{1},{2},{3},{4}",
                        iIndex++, oChannel.Label, oChannel.ChannelPhase, oChannel.CircuitComponent, (int)oChannel.NormalState));
                }

                outFile.WriteLine(oHeader.LineFrequency.ToString(s_oInvariant));

                outFile.WriteLine(oHeader.ComtradeSampleRates.Count.ToString(s_oInvariant));
                foreach (ComtradeSampleRate oRate in oHeader.ComtradeSampleRates)
                {
                    outFile.WriteLine(string.Format(s_oInvariant, "{0},{1}", oRate.Rate, oRate.EndSample));
                }

                outFile.WriteLine(FormatDateTime(oHeader.FirstSampleDateTime, oHeader.FirstSampleTimeFraction));
                outFile.WriteLine(FormatDateTime(oHeader.TriggerDateTime, oHeader.TriggerTimeFraction));

                // EComtradeDatFormat has only the ASCII format
                outFile.WriteLine("ASCII");
                outFile.WriteLine((oHeader.TimeStampMultiplier > 0 ? oHeader.TimeStampMultiplier : 1.0).ToString(s_oInvariant));
            }
            finally
            {
                if (outFile != null)
                {
                    outFile.Close();
                }
            }
        }

        /// <summary>
        /// Maps a Comtrade units text to EUnits. Milli and mega are told apart by case ("mV",
        /// "MV"); any other text is Custom.
        /// </summary>
        public static EUnits ProcessUnits(string sUnits)
        {
            switch ((sUnits ?? string.Empty).Trim())
            {
                case "V":
                    return EUnits.V;
                case "mV":
                    return EUnits.milliV;
                case "kV":
                case "KV":
                    return EUnits.kV;
                case "MV":
                    return EUnits.MV;
                case "A":
                    return EUnits.A;
                case "mA":
                    return EUnits.milliA;
                case "kA":
                case "KA":
                    return EUnits.kA;
                case "MA":
                    return EUnits.MA;
            }
            return EUnits.Custom;
        }

        private static string FormatDateTime(DateTime oDateTime, int iFraction)
        {
            DateTimeFormater oFormater = new DateTimeFormater();
            return oDateTime.ToString("dd/MM/yyyy,HH:mm:ss", s_oInvariant) + "." + oFormater.ConvertSQLFractionToComtrade(iFraction);
        }

        private static string[] SplitLine(string sLine)
        {
            string[] asFields = sLine.Split(',');
            for (int i = 0; i < asFields.Length; i++)
            {
                asFields[i] = asFields[i].Trim();
            }
            return asFields;
        }

        private static int ToInt(string sValue)
        {
            return (int)Math.Round(ToDouble(sValue));
        }

        private static double ToDouble(string sValue)
        {
            return double.Parse(sValue, NumberStyles.Float, s_oInvariant);
        }
    }
}
