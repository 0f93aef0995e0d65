/*
 * Reads a PL4 waveform file into a Comtrade, building one analog channel from each pair of name
 * indexes and one timestamp from each data record. The constructor only stores the path and the
 * target. Load opens the file, appending .PL4, and uses the first character to choose between a
 * text layout and a binary layout. It then reads the header, the name tables, the channel
 * definitions and the data records, in that order. GetChar, GetString, GetInt and GetDouble all
 * read from the stream Load opens and branch on the layout flag it sets, so they work only while
 * Load runs. Recorded values are rescaled into 16-bit integer samples using a per-channel scale
 * and offset.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Obsaro.F6.Model.Comtrade
{
    /// <summary>
    /// Class for reading PL4 files into a Comtrade.
    /// </summary>
    public class PL4FileIO
    {
        /// <summary>
        /// Path without an extension; Load appends .PL4, and CheckCount puts the path in its error
        /// message.
        /// </summary>
        private string m_sFileName;
        private Comtrade m_oComtrade;
        /// <summary>
        /// Reader opened by Load and shared with the helpers; it is disposed when Load's using
        /// block ends.
        /// </summary>
        private BinaryReader m_oStream;
        /// <summary>
        /// True when the file starts with a space; every helper uses it to choose text parsing over
        /// binary reads.
        /// </summary>
        private bool m_bTextFormat;
        /// <summary>
        /// Reused by GetString, which clears it on each call.
        /// </summary>
        private StringBuilder m_oBuffer = new StringBuilder();

        /// <summary>
        /// Creates a new PL4 file reader for the specified Comtrade.
        /// </summary>
        /// <param name="sFilename">The directory and file name.</param>
        /// <param name="oComtrade">The Comtrade to fill from the file.</param>
        public PL4FileIO(string sFilename, Comtrade oComtrade)
        {
            m_sFileName = sFilename;
            m_oComtrade = oComtrade;
        }

        /// <summary>
        /// Loads the PL4 data.
        /// </summary>
        public void Load()
        {
            // FileMode.Open throws if the file is missing, and the using block disposes the reader
            // whether Load finishes or throws.
            using (BinaryReader stream = m_oStream = new BinaryReader(new FileStream(m_sFileName + ".PL4", FileMode.Open), Encoding.ASCII))
            {
                // Peek at first character
                UInt16 uiFirstPeekChar = (UInt16)m_oStream.PeekChar();

                // See if we are dealing with a text-based PL4 file format
                if (uiFirstPeekChar == (UInt16)' ')
                {
                    // A leading space marks the text layout; any other first character keeps the
                    // binary reads.
                    m_bTextFormat = true;
                }

                if (m_bTextFormat)
                {
                    // Consumes the leading space so that the fixed-width fields after it line up.
                    GetChar();
                }

                // Create a header for the file
                ComtradeHeader oHeader = new ComtradeHeader();
                oHeader.ParentComtrade = m_oComtrade;
                m_oComtrade.ComtradeHeader = oHeader;

                // 16 or 19 byte station name
                bool b96Format = !char.IsDigit((char)uiFirstPeekChar);
                // A first character that is not a digit selects the shorter header. A space is not
                // a digit, so the text layout always takes this branch. That header begins with an
                // extra integer, which is read and discarded, and has a 16-character name instead
                // of a 19-character one.
                if (b96Format)
                {
                    GetInt(7);
                }

                // Don't care about the station name
                GetString(b96Format ? 16 : 19);

                // Read data counts
                int iAnalogChannelCount = GetInt(7);
                // Together with the analog count above, these counts size the name tables, the
                // channel list and each data record; the third one, halved, becomes the channel
                // count used below.
                int iStatusChannelCount = GetInt(7);
                int iSampleRate = GetInt(7);
                int iSampleCount = GetInt(7);

                int iAuxCount = 0;
                int iDataStartingLocation = -1;
                int iDataEndingLocation = -1;
                // Only the longer header carries the aux count and the 1-based byte offset of the
                // data, and only the binary layout carries the end offset; any offset not read
                // stays -1.
                if (!b96Format)
                {
                    iAuxCount = GetInt(7);
                    iDataStartingLocation = GetInt(7);
                }
                if (!m_bTextFormat)
                {
                    iDataEndingLocation = GetInt(7);
                }

                // A negative aux count is treated as none rather than rejected.
                if (iAuxCount < 0)
                {
                    iAuxCount = 0;
                }

                // Each count must lie between zero and the file length in bytes before arrays are
                // sized from it. The sum is checked as a long, so large counts cannot wrap past
                // int.MaxValue and slip under the limit.
                CheckCount(iAnalogChannelCount);
                CheckCount(iSampleCount);
                CheckCount(iAuxCount);
                CheckCount((long)iAnalogChannelCount + iSampleCount + iAuxCount);

                // Name table layout: analog names first, then aux names, then the group counted by
                // iSampleCount. Example: with 2 analog names, 1 aux name and 3 in the last group,
                // these take indexes 0-1, 2 and 3-5.
                string[] sNames = new string[iAnalogChannelCount + iSampleCount + iAuxCount];

                // Read status names
                GetString(0);
                // GetString(0) reads no field. In the text layout it only consumes the line break
                // before the table: one character, plus one more if that character is a newline.
                // In the binary layout it does nothing.
                for (int i = 0; i < iSampleCount; i++)
                {
                    sNames[iAnalogChannelCount + iAuxCount + i] = GetString(6);
                }

                // Read analog names
                GetString(0);
                for (int i = 0; i < iAnalogChannelCount; i++)
                {
                    sNames[i] = GetString(6);
                }

                // Read aux names
                GetString(0);
                for (int i = 0; i < iAuxCount; i++)
                {
                    sNames[iAnalogChannelCount + i] = GetString(6);
                }

                // Each channel is defined by two name indexes, so half of this count is the number
                // of channels; an odd value drops the remainder.
                int iAnalogDataCount = iSampleRate / 2;
                CheckCount(iAnalogDataCount);

                // Build analog channel headers
                for (int i = 0; i < iAnalogDataCount; i++)
                {
                    // Name 
                    string sChannelId = string.Empty;
                    // Indexes are 1-based into sNames, and zero or out-of-range values add
                    // nothing. Example: indexes 3 and 5 give "name3 name5", indexes 0 and 5 give "
                    // name5" with a leading space, and indexes 0 and 0 give an empty label.
                    int iNameIndex = GetInt(7);
                    if (iNameIndex > 0 && iNameIndex <= sNames.Length)
                    {
                        sChannelId += sNames[iNameIndex - 1];
                    }
                    iNameIndex = GetInt(7);
                    if (iNameIndex > 0 && iNameIndex <= sNames.Length)
                    {
                        sChannelId += " ";
                        sChannelId += sNames[iNameIndex - 1];
                    }

                    // Create analog channel
                    AnalogChannel oAnalogChannel = new AnalogChannel();
                    oAnalogChannel.ChannelID = "Analog" + (i + 1);
                    oAnalogChannel.Label = sChannelId;
                    // A channel is voltage when twice its zero-based number is below
                    // iStatusChannelCount. Example: with a count of 6, channels 0 to 2 are volts
                    // and the rest are amps.
                    bool bVoltage = (i * 2) < iStatusChannelCount;
                    oAnalogChannel.Units = (bVoltage) ? EUnits.V : EUnits.A;
                    oAnalogChannel.Offset = 0.0;
                    oAnalogChannel.Skew = 0.0;
                    oAnalogChannel.ChannelPhase = string.Empty;
                    oAnalogChannel.CircuitComponent = string.Empty;
                    oAnalogChannel.UnitsLabel = bVoltage ? "V" : "A";
                    oAnalogChannel.Primary = 1.0;
                    oAnalogChannel.Secondary = 1.0;
                    oAnalogChannel.TestScaling = 1.0;
                    oAnalogChannel.ChannelPS = EChannelPS.Secondary;

                    m_oComtrade.AnalogChannels.Add(oAnalogChannel);
                }

                // Seek to start of data
                if (!m_bTextFormat)
                {
                    // The stored start offset is 1-based, hence the minus one. The text layout has
                    // no offsets and keeps reading from where the channel definitions ended.
                    m_oStream.BaseStream.Seek(iDataStartingLocation - 1, SeekOrigin.Begin);
                }

                // Read in raw data counts
                List<PL4Data> oPL4DataList = new List<PL4Data>();
                // A record cut short by the end of the file makes the reads throw
                // EndOfStreamException. The catch ends the loop, and the partial record is dropped
                // because a record is added only once it is complete.
                try
                {
                    // Stops at the end of the file, and in the binary layout also once the
                    // position reaches the 1-based end offset.
                    while (m_oStream.PeekChar() != -1 && (m_bTextFormat || m_oStream.BaseStream.Position < iDataEndingLocation - 1))
                    {
                        PL4Data oPL4Data = new PL4Data();

                        // Time stamp
                        double dTimeStamp = GetDouble(7);
                        // Seconds become whole microseconds: 0.002 s gives 2000.
                        oPL4Data.TimeStamp = (int)Math.Round(dTimeStamp * 1e6);

                        // Analog data 
                        oPL4Data.Data = new double[iAnalogDataCount];
                        for (int i = 0; i < iAnalogDataCount; i++)
                        {
                            oPL4Data.Data[i] = GetDouble(7);
                        }

                        oPL4DataList.Add(oPL4Data);
                    }
                }
                catch (EndOfStreamException)
                {
                    // Ignore EOF
                }

                // Determine number of samples
                int iNumSamples = oPL4DataList.Count;
                m_oComtrade.TimeStamps = new int[iNumSamples];

                // Microseconds
                oHeader.TimeStampMultiplier = 1.0;
                // Timestamps are already in microseconds, so the multiplier is 1; the line
                // frequency is set to 60 Hz rather than read from the file.
                oHeader.LineFrequency = 60.0;

                // Determine maximum and minimum samples for each analog channel
                double[] arrayMinimumAnalog = new double[iAnalogDataCount];
                double[] arrayMaximumAnalog = new double[iAnalogDataCount];
                for (int iDataIndex = 0; iDataIndex < iAnalogDataCount; iDataIndex++)
                {
                    // Starting the bounds at the infinities lets the first sample set both of
                    // them.
                    arrayMinimumAnalog[iDataIndex] = double.PositiveInfinity;
                    arrayMaximumAnalog[iDataIndex] = double.NegativeInfinity;
                }
                for (int iDataIndex = 0; iDataIndex < iNumSamples; iDataIndex++)
                {
                    PL4Data oPL4Data = oPL4DataList[iDataIndex];
                    for (int j = 0; j < iAnalogDataCount; j++)
                    {
                        double dValue = oPL4Data.Data[j];
                        if (dValue < arrayMinimumAnalog[j])
                        {
                            arrayMinimumAnalog[j] = dValue;
                        }
                        if (dValue > arrayMaximumAnalog[j])
                        {
                            arrayMaximumAnalog[j] = dValue;
                        }
                    }
                }

                // Calculate scales and offsets
                for (int iAnalogDataIndex = 0; iAnalogDataIndex < iAnalogDataCount; iAnalogDataIndex++)
                {
                    // Initialize raw data
                    AnalogChannel oAnalogChannel = m_oComtrade.AnalogChannels[iAnalogDataIndex];
                    oAnalogChannel.Data = new int[iNumSamples];

                    // Maps each channel's observed range onto about ±32767 around its midpoint.
                    // Example: min -10 and max 10 give offset 0 and scale 20/65534, so 10 becomes
                    // raw 32767 and -10 becomes -32767. A constant channel gets scale 0 and an
                    // offset equal to that constant.
                    double dScale = (arrayMaximumAnalog[iAnalogDataIndex] - arrayMinimumAnalog[iAnalogDataIndex]) / 32767 / 2;
                    double dOffset = (arrayMaximumAnalog[iAnalogDataIndex] + arrayMinimumAnalog[iAnalogDataIndex]) / 2;

                    oAnalogChannel.SampleRangeMinimum = -32768;
                    oAnalogChannel.SampleRangeMaximum = 32767;
                    oAnalogChannel.Offset = dOffset;
                    oAnalogChannel.Scale = dScale;
                    // Set inverted so that the first raw sample written below replaces both
                    // bounds.
                    oAnalogChannel.RawMinimum = 32767;
                    oAnalogChannel.RawMaximum = -32768;
                }

                for (int i = 0; i < iNumSamples; i++)
                {
                    PL4Data oPL4Data = oPL4DataList[i];

                    m_oComtrade.TimeStamps[i] = oPL4Data.TimeStamp;

                    // Analog data
                    for (int j = 0; j < iAnalogDataCount; j++)
                    {
                        AnalogChannel oAnalogChannel = m_oComtrade.AnalogChannels[j];

                        // Convert to raw data
                        int iRawValue = (oAnalogChannel.Scale == 0.0) ? 0 : (int)Math.Round((oPL4Data.Data[j] - oAnalogChannel.Offset) / oAnalogChannel.Scale);

                        // With scale 0 every raw value is 0, and the offset alone still restores
                        // the constant; the raw bounds are tracked from the converted values.
                        if (iRawValue < oAnalogChannel.RawMinimum)
                        {
                            oAnalogChannel.RawMinimum = iRawValue;
                        }
                        if (iRawValue > oAnalogChannel.RawMaximum)
                        {
                            oAnalogChannel.RawMaximum = iRawValue;
                        }

                        // Add to samples
                        oAnalogChannel.Data[i] = iRawValue;
                    }
                }
                // Add initial sample rate
                ComtradeSampleRate oComtradeSampleRate = new ComtradeSampleRate();
                // A single sample-rate section with rate 0, ending at the sample count so that it
                // covers every sample.
                oComtradeSampleRate.Rate = 0.0;
                oComtradeSampleRate.EndSample = iNumSamples;
                oHeader.ComtradeSampleRates.Add(oComtradeSampleRate);

            }
        }

        /// <summary>
        /// Returns a string of characters terminated with a carriage return or newline
        /// character.
        /// </summary>
        /// <param name="iLength">The length in characters to return.</param>
        /// <returns>The string read from the stream.</returns>
        private string GetString(int iLength)
        {
            // Reads at most iLength characters and stops early at a newline, which is not kept. In
            // the text layout it then always consumes one more character, and a second one if that
            // was a newline, so the next field starts after the separator.
            char cChar = ' ';

            // Clear builder
            m_oBuffer.Length = 0;

            // Read character data
            while (iLength-- > 0)
            {
                cChar = GetChar();
                if (cChar == '\n')
                {
                    break;
                }
                m_oBuffer.Append(cChar);
            }

            // Remove newline character
            if (m_bTextFormat)
            {
                cChar = GetChar();
                if (cChar == '\n')
                {
                    GetChar();
                }
            }

            // Trimming removes the padding of fixed-width fields, so "  1.5 " returns "1.5".
            return m_oBuffer.ToString().Trim();
        }

        /// <summary>
        /// Ensures a count read from the file is non-negative and no larger than the file.
        /// </summary>
        /// <param name="lCount">The count to check.</param>
        private void CheckCount(long lCount)
        {
            // No count taken from the file can exceed the number of bytes in it, so this check
            // bounds array sizes before they are allocated.
            if (lCount < 0 || lCount > m_oStream.BaseStream.Length)
            {
                throw new InvalidDataException("Invalid count in PL4 file " + m_sFileName + ".");
            }
        }

        /// <summary>
        /// Returns a character from the stream.
        /// </summary>
        /// <returns>The character read.</returns>
        private char GetChar()
        {
            // At the end of the stream Read returns -1, which the cast turns into U+FFFF rather
            // than throwing.
            char cChar = (char)m_oStream.Read();

            // A carriage return is skipped by returning the character after it, so a CR LF pair
            // reads as a single newline.
            if (cChar == '\r')
            {
                cChar = (char)m_oStream.Read();
            }

            return cChar;
        }

        /// <summary>
        /// Returns an Integer from the stream.
        /// </summary>
        /// <param name="iLength">The length to read.</param>
        /// <returns>The value.</returns>
        private int GetInt(int iLength)
        {
            // In the text layout the field is iLength characters wide, and text that does not
            // parse yields 0. In the binary layout iLength is ignored and four bytes are read as a
            // little-endian Int32.
            if (m_bTextFormat)
            {
                string sValue = GetString(iLength);
                int iValue = 0;
                int.TryParse(sValue, out iValue);
                return iValue;
            }

            return m_oStream.ReadInt32();
        }

        /// <summary>
        /// Returns a Double from the stream.
        /// </summary>
        /// <param name="iLength">The length to read.</param>
        /// <returns>The value.</returns>
        private double GetDouble(int iLength)
        {
            if (m_bTextFormat)
            {
                string sValue = GetString(iLength);
                double dValue = 0.0;
                double.TryParse(sValue, out dValue);
                return dValue;
            }

            // The binary layout stores single-precision floats of four bytes each, which are
            // widened to double.
            return m_oStream.ReadSingle();
        }
    }

    /// <summary>
    /// Class for PL4 data.
    /// </summary>
    class PL4Data
    {
        /// <summary>
        /// Microseconds derived from the record's time in seconds; Data holds one value per
        /// channel, in channel order.
        /// </summary>
        internal int TimeStamp;
        internal double[] Data;
    }
}
