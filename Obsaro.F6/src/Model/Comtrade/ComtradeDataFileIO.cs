using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Obsaro.F6.Model.Comtrade
{
    /// <summary>
    /// Static methods for reading and writing Comtrade data (.DAT) files in ASCII format:
    /// one line per sample, "n,timestamp,analog values...,digital values...".
    /// </summary>
    public class ComtradeDataFileIO
    {
        private static readonly CultureInfo s_oInvariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// Loads the samples of a .DAT file into the channels made by ComtradeCfgLoad, so the CFG
        /// must be loaded first.
        /// </summary>
        /// <param name="filename">The DAT file name</param>
        /// <param name="oComtrade">The Comtrade to fill</param>
        public static void ComtradeDataLoad(string filename, Comtrade oComtrade)
        {
            List<string> cLines = new List<string>();
            foreach (string sLine in File.ReadAllLines(filename, Encoding.ASCII))
            {
                if (sLine.Trim().Length > 0)
                {
                    cLines.Add(sLine);
                }
            }

            int icSamples = cLines.Count;
            List<AnalogChannel> cAnalog = oComtrade.AnalogChannels;
            List<DigitalChannel> cDigital = oComtrade.DigitalChannels;
            oComtrade.TimeStamps = new int[icSamples];
            foreach (AnalogChannel oChannel in cAnalog)
            {
                oChannel.AllocateSamplePartitions(icSamples);
                // Seeded inverted so the samples set the real raw extremes.
                oChannel.RawMinimum = int.MaxValue;
                oChannel.RawMaximum = int.MinValue;
            }
            foreach (DigitalChannel oChannel in cDigital)
            {
                oChannel.AllocateSamplePartitions(icSamples);
            }

            for (int ixSample = 0; ixSample < icSamples; ixSample++)
            {
                string[] asFields = cLines[ixSample].Split(',');
                oComtrade.TimeStamps[ixSample] = ToInt(asFields[1]);
                for (int i = 0; i < cAnalog.Count; i++)
                {
                    AnalogChannel oChannel = cAnalog[i];
                    int iValue = ToInt(asFields[2 + i]);
                    oChannel.AddSample(iValue, ixSample);
                    if (iValue < oChannel.RawMinimum)
                    {
                        oChannel.RawMinimum = iValue;
                    }
                    if (iValue > oChannel.RawMaximum)
                    {
                        oChannel.RawMaximum = iValue;
                    }
                }
                for (int i = 0; i < cDigital.Count; i++)
                {
                    cDigital[i].AddSample(ToInt(asFields[2 + cAnalog.Count + i]) != 0, ixSample);
                }
            }
        }

        /// <summary>
        /// Saves the channels' samples as a .DAT file. Time stamps are the Comtrade's own when it
        /// has them, else they follow from the sample rates, the first sample at 0.
        /// </summary>
        /// <param name="filename">The DAT file name</param>
        /// <param name="oComtrade">The Comtrade to save</param>
        /// <param name="eFormat">The data format</param>
        public static void ComtradeDataSave(string filename, Comtrade oComtrade, EComtradeDatFormat eFormat)
        {
            ComtradeHeader oHeader = oComtrade.ComtradeHeader;
            double dfTimeStampMultiplier = oHeader.TimeStampMultiplier > 0 ? oHeader.TimeStampMultiplier : 1.0;
            int icSamples = oHeader.SampleCount;
            StreamWriter outFile = null;
            try
            {
                outFile = new StreamWriter(filename, false, Encoding.ASCII);
                outFile.NewLine = "\r\n";
                StringBuilder oLine = new StringBuilder();
                for (int ixSample = 0; ixSample < icSamples; ixSample++)
                {
                    double dfTimeStamp = (oComtrade.TimeStamps != null && ixSample < oComtrade.TimeStamps.Length)
                        ? oComtrade.TimeStamps[ixSample]
                        : oHeader.GetTrueTimeStamp(ixSample) / dfTimeStampMultiplier;

                    oLine.Length = 0;
                    oLine.Append((ixSample + 1).ToString(s_oInvariant));
                    oLine.Append(',');
                    oLine.Append(((long)Math.Round(dfTimeStamp)).ToString(s_oInvariant));
                    foreach (AnalogChannel oChannel in oComtrade.AnalogChannels)
                    {
                        oLine.Append(',');
                        oLine.Append(oChannel.GetSample(ixSample).ToString(s_oInvariant));
                    }
                    foreach (DigitalChannel oChannel in oComtrade.DigitalChannels)
                    {
                        oLine.Append(oChannel.GetSample(ixSample) ? ",1" : ",0");
                    }
                    outFile.WriteLine(oLine.ToString());
                }
            }
            finally
            {
                if (outFile != null)
                {
                    outFile.Close();
                }
            }
        }

        private static int ToInt(string sValue)
        {
            return (int)Math.Round(double.Parse(sValue.Trim(), NumberStyles.Float, s_oInvariant));
        }
    }
}
