/*
 * Reads and writes the word-addressed EEPROMs of an instrument's CPU and plug-in assemblies over a
 * communications channel, covering serial numbers, calibration dates, part and revision data, the
 * MAC address and amplifier offset/gain words. The constructor queries the installed hardware
 * once, and every presence check afterwards tests bits of that snapshot. Each assembly maps to a
 * fixed bus address, and locations inside its 256-word EEPROM are word indexes. Writes through
 * WriteEEProm keep the rule that all 256 words sum to zero modulo 0x10000 by adjusting the word at
 * location 255, and then re-check that sum. WriteEEPROM_NoChecksum writes raw words without that
 * adjustment, and FixEEProm recomputes the checksum word afterwards.
 */
using System;
using System.Linq;
using System.Text;
using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Calibration
{
    //Class to define EEPROM FXX instrument assemblies
    public class EEPROMDev
    {
        #region Private Constants and members

        /// <summary>
        /// Channel that every read and write command is executed on; it is also used once by the
        /// constructor to query the installed hardware.
        /// </summary>
        private Obsaro.Communications.FChannel m_oChannel;

	    //Base Address
	    const uint	iVme	= 0x38000000;
	    /// <summary>
	    /// EEPROM size in 16-bit words; location 255, the last word, holds the checksum word that
	    /// brings the sum of all 256 words to zero.
	    /// </summary>
	    const int	iEEPROMSize = 256;

	    //Assembly Addresses and I/O Addresses
	    const uint	iIAmp1Addr     = (iVme + 0x9000);
	    /// <summary>
	    /// Each amplifier slot sits 0x400 above the previous one on the bus, for example IAmp2 is
	    /// the base plus 0x9400 and IAmp3 the base plus 0x9800.
	    /// </summary>
	    const uint	iIAmp2Addr     = (iVme + 0x9400);
	    const uint	iIAmp3Addr     = (iVme + 0x9800);
	    const uint	iVIAmp1Addr    = (iVme + 0x9C00);
	    const uint	iVIAmp2Addr	= (iVme + 0xA000);
	    const uint	iVIAmp3Addr	= (iVme + 0xA400);
	    const uint	iAnalogIOAddr	= (iVme + 0x8800);
	    const uint	iLogicIOAddr	= (iVme + 0x8400);
	    const uint	iDCBoardAddr	= (iVme + 0x840C);
	    const uint	iPSupplyAddr = (iVme + 0x8C00);
	    const uint	iAIMBoardAddr = (iVme + 0xC000);
	    /// <summary>
	    /// The CPU EEPROM address is absolute and is not built from the bus base used by the other
	    /// assemblies.
	    /// </summary>
	    const uint	iCPUAddr	= 0xC00000F0;

	    //EEProm Locations
	    const uint	iLocParNumber	=	3;
	    /// <summary>
	    /// The part number starts at word 3 and the board revision at word 9; GetAssemblyInfo
	    /// decodes bytes from these words.
	    /// </summary>
	    const uint	iPartNumberLen	=	5;
	    const uint	iLocBoardRev	=	9;
	    const uint	iBoardRevLen	=	2;
	    /// <summary>
	    /// The MAC address fills three words from location 54, two bytes per word with the high
	    /// byte first, which gives six bytes.
	    /// </summary>
	    const uint	iLocMACAddress	=	54;
	    const uint	iMACAddressLen	=	3;
	    /// <summary>
	    /// GetAssemblyInfo places the word at location 28 in the upper 16 bits of the serial number
	    /// and the word at 27 in the lower 16 bits.
	    /// </summary>
	    const uint	iLocSerialNumberMS	=	27;
	    const uint	iLocSerialNumberLS	=	28;

	    //168 10/01/15 Serial Number for the F6216
	    const ushort	iSerialNumberLoc = 76;
	    /// <summary>
	    /// The numeric instrument serial number uses two words at location 76, and the first word
	    /// becomes the upper half.
	    /// </summary>
	    const uint	iSerialNumberSize = 2;

	    //168 10/05/15 Calibration Date for the F6216
	    const ushort	iCalDateLoc = 249;
	    /// <summary>
	    /// Six words from 249 hold day, month, year, hour, minute and second, so the block ends at
	    /// word 254, just below the checksum at 255.
	    /// </summary>
	    const uint	iCalDateSize = 6;

	    //174 7/28/2016 6-character ASCII serial number.  Don't overwrite old one because that would break the DB tool.
	    const int	iASCIISerialNumSize = 16;//should be 12, but buggy RS232 code in legacy EEPROM tool, quick fix don't care
	    /// <summary>
	    /// The ASCII serial number holds 16 characters packed two per word into eight words at
	    /// locations 86 through 93; the value 16 is also used as the shift count that joins two
	    /// words into a 32-bit serial number.
	    /// </summary>
	    const uint	iASCIISerialNumLoc	=  86;

        #endregion

        #region Public Methods
        /// <summary>
        /// The channel must be ready to execute commands at construction, because the hardware
        /// query runs here and its result is not refreshed later.
        /// </summary>
        public EEPROMDev( Obsaro.Communications.FChannel oChannel )
        {
            m_oChannel = oChannel;
            m_oHardwarePresent = new ReadHardwarePresent();
            m_oHardwarePresent.Execute( m_oChannel );
        }

        #region Instrument Serial Number
        /// <summary>
        /// Get the serial number from 2 16-bit words. Done in this hacky way because unit's firmware doesn't support a
        /// 32-bit read from rs232.
        /// </summary>
        /// <returns>serial number</returns>
        public uint GetInstrumentSerialNumber()
        {
            // Two words are needed because the 32-bit value is stored as a high word and a low
            // word.
            ushort[] ushDat = new ushort[2];

            uint iCPUAddress = GetAssemblyAddress(EF6SeriesAssembly.CPU);

            ReadEEPROM(iCPUAddress, iSerialNumberLoc, ref ushDat);

            // The first word is shifted into the upper 16 bits, so the words 0x0001 and 0x0002
            // give 0x00010002, which is 65538; the return value of ReadEEPROM is not checked here.
            return ((((uint)ushDat[0] & 0xffff) << iASCIISerialNumSize) + ((uint) ushDat[1] & 0xffff));
        }

        /// <summary>
        /// Get the serial number as text (the long ASCII serial number)
        /// </summary>
        /// <returns></returns>
        public string GetFormattedInstrumentSerialNumber()
        {
            // Returns the text form, so a numeric serial set through the uint overload is not what
            // this returns.
            return this.GetLongInstrumentSerialNumber();
        }

        /// <summary>
        /// 32 bit long serial number.
        /// </summary>
        /// <param name="iSerialNumber">32-bit integer serial number</param>
        /// <returns>True if succeeded</returns>
        public bool SetInstrumentSerialNumber(uint iSerialNumber)
        {

            uint iCPUAddress = GetAssemblyAddress(EF6SeriesAssembly.CPU);

            ushort[] ushDat = new ushort[2];

            // Splits the value into upper and lower halves; 0x00010002 becomes 0x0001 and 0x0002,
            // and each half goes through WriteEEProm, so the checksum word is adjusted after each
            // one.
            ushDat[0] = (ushort)((iSerialNumber >> iASCIISerialNumSize) & 0xffff);
            ushDat[1] = (ushort)(iSerialNumber & 0xffff);

            WriteEEProm(EF6SeriesAssembly.CPU, iCPUAddress, iSerialNumberLoc, ushDat[0]);
            WriteEEProm(EF6SeriesAssembly.CPU, iCPUAddress, iSerialNumberLoc + 1, ushDat[1]);

            // Reads both words back and reports success only if they match what was written.
            ushort[] ushCheck = new ushort[2];
            ReadEEPROM(iCPUAddress, iSerialNumberLoc, ref ushCheck);
            if ((ushDat[0] != ushCheck[0]) || (ushDat[1] != ushCheck[1]))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Get 16char ascii serial number
        /// </summary>
        /// <returns></returns>
        public string GetLongInstrumentSerialNumber()
        {

            // Stays empty if the read throws or if the stored text does not start with a space.
            string retVal = string.Empty;

            try
            {
                // 16 characters / 2 per word = 8 words are read from location 86.
                ushort[] ushDat = new ushort[(iASCIISerialNumSize / 2)];

                uint iCPUAddress = GetAssemblyAddress(EF6SeriesAssembly.CPU);

                ReadEEPROM(iCPUAddress, (ushort)iASCIISerialNumLoc, ref ushDat);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < (iASCIISerialNumSize / 2); i++)
                {
                    // Each word holds two characters, with the high byte first, which is the same
                    // packing SetInstrumentSerialNumber uses when writing.
                    char val0 = (char)((ushDat[i] >> 8) & 0xff); //imaginary "high" bits
                    char val1 = (char)((ushDat[i]) & 0xff); //imaginary "low" bits
                    sb.Append(val0).Append(val1);
                }

                //reject EEPROMS that don't have this data written (255 ascii chars)
                if (sb[0] == ' ')
                {
                    // Text is accepted only when its first character is a space, which the padding
                    // in SetInstrumentSerialNumber gives any value shorter than 16 characters; the
                    // surrounding spaces are trimmed off.
                    retVal = sb.ToString().Trim();
                }

            }
            catch { /*could get blank EEPROM data, which has no encoding problem but the database header wasn't written*/}

            return retVal;
        }

        /// <summary>
        /// Set the long (16char) serial number
        /// </summary>
        /// <param name="s">serial number text</param>
        /// <returns>true if success</returns>
        public bool SetInstrumentSerialNumber(string s)
        {
            // Values longer than 16 characters keep their last 16, so the rightmost characters are
            // kept when the text is cut.
            s = s.Trim();
            if (s.Length > iASCIISerialNumSize)
            {
                // Cut the string down if it's too big
                s = s.Substring(s.Length - (iASCIISerialNumSize));
            }

            // Pad up the string to 16 chars
            s = s.PadLeft(iASCIISerialNumSize, ' ');

            // Convert string to array of bytes
            byte[] b = System.Text.Encoding.ASCII.GetBytes(s);

            // Combine into 8 16-bit values
            ushort[] ushDat = new ushort[(iASCIISerialNumSize/2)];
            // Packs the 16 bytes into 8 words with the first character of each pair in the high
            // byte; for example "AB" becomes 0x4142.
            for (int i = 0; i < (iASCIISerialNumSize / 2); i++)
            {
                ushDat[i] = (ushort)(((ushort)b[(i * 2)] << 8) | (((ushort)b[(i * 2) + 1])));
            }

            // Each word goes through WriteEEProm, so every one of the 8 writes also adjusts and
            // checks the checksum word.
            uint iCPUAddress = GetAssemblyAddress(EF6SeriesAssembly.CPU);
            for (int i = 0; i < (iASCIISerialNumSize / 2); i++)
            {
                WriteEEProm(EF6SeriesAssembly.CPU, iCPUAddress, (ushort)(iASCIISerialNumLoc + (uint)i), ushDat[i]);
            }

            // Verifies by reading the text back and comparing it with the input after both are
            // trimmed.
            return (GetLongInstrumentSerialNumber().Trim() == s.Trim());
        }
        #endregion

        #region Calibration Date and Time
        /// <summary>
        /// Returns the time at which an assembly/card was last calibrated.  If the assembly has not been calibrated
        /// a DateTime.MinValue instancie will be returned.
        /// </summary>
        /// <param name="oAssembly">The assembly for which a calibration date is to be retrieved</param>
        /// <returns>assembly's calibration date and time</returns>
        public DateTime GetAssemblyCalibrationDateTime(EF6SeriesAssembly oAssembly)
        {
            // Starts as DateTime.MinValue, which is the result when the assembly is absent, the
            // read fails or the stored values cannot form a valid date.
            ushort[] ushDat = new ushort[6];
            uint iAssemblyAddress = GetAssemblyAddress(oAssembly);
            DateTime dtCalDate = DateTime.MinValue;
            if (AssemblyPresent(oAssembly) &&
                (ReadEEPROM(iAssemblyAddress, iCalDateLoc, ref ushDat))
               )
            {
                int index = 0;
                // Each word holds two ASCII digits, read in the order day, month, year, hour,
                // minute, second; A2I yields 0 for any word that does not parse.
                int iDay = A2I(ushDat[index++]);
                int iMonth = A2I(ushDat[index++]);
                int iYear = A2I(ushDat[index++]);
                int iHour = A2I(ushDat[index++]);
                int iMinute = A2I(ushDat[index++]);
                int iSecond = A2I(ushDat[index++]);

                try
                {
                    // Only the last two year digits are stored, so an accepted year of 2 to 50
                    // means 2002 to 2050; any other value leaves MinValue.
                    if (iYear > 1 && iYear <= 50) //some F6216's have invalid years
                    {
                        // The DateTime constructor throws on an impossible month, day or time, and
                        // the catch below leaves MinValue in place.
                        dtCalDate = new DateTime(iYear + 2000, iMonth, iDay, iHour, iMinute, iSecond);
                    }
                }
                catch { /* 1 instrument has year 1 in it, exception uses default invalid time*/ }
            }

            return dtCalDate;
        }

        /// <summary>
        /// Sets the DateTime variable for a particular assembly/card.  Used to record the time at which
        /// an assembly was last calibrated.  Uses the twos-complement check-byte to verify that the dateTime
        /// variable did not overwrite other parts of the EEPROM
        /// </summary>
        /// <param name="oAssembly">The assembly for which a calibration date is to be set</param>
        /// <param name="dt">date and time to be set</param>
        /// <returns>true if successful; false if not; handles errors by itself...</returns>
        public bool SetAssemblyCalibrationDateTime(EF6SeriesAssembly oAssembly, DateTime dt)
        {
            // Returns false without writing anything when the hardware mask does not report the
            // assembly.
            if (!AssemblyPresent(oAssembly))
            {
                return false;
            }

            //convert the date and time to ASCII characters
            ushort[] ushDat = new ushort[6];
            uint iAssemblyAddress = GetAssemblyAddress(oAssembly);
            int index = 0;
            // I2A keeps only the last two digits of each field, so day 9 is stored as "09" and the
            // year loses its century.
            ushDat[index++] = I2A(dt.Day);
            ushDat[index++] = I2A(dt.Month);
            ushDat[index++] = I2A(dt.Year);
            ushDat[index++] = I2A(dt.Hour);
            ushDat[index++] = I2A(dt.Minute);
            ushDat[index] = I2A(dt.Second);

            //write the date and time
            index = 0;
            // Six separate WriteEEProm calls, and each one updates the checksum word, so a failure
            // partway leaves a partly written date.
            for (ushort i = 0; i < iCalDateSize; i++)
            {
                //write the ASCII chars
                WriteEEProm(oAssembly, iAssemblyAddress, (ushort)(i + iCalDateLoc), ushDat[index++]);
            }

            //verify the write
            ushort[] ushDat2 = new ushort[6];
            // Success requires a successful read and all six words matching what was written.
            if (ReadEEPROM(iAssemblyAddress, iCalDateLoc, ref ushDat2))
            {
                for (index = 0; index < iCalDateSize; index++)
                {
                    if (ushDat[index] != ushDat2[index])
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Erase a calibration date by setting all the 
        /// checksum-verified eer-prom locations back to 0
        /// </summary>
        /// <param name="oAssembly"></param>
        public void ClearCalibrationDate(EF6SeriesAssembly oAssembly)
        {
            // Nothing is written when the assembly is absent.
            if (!AssemblyPresent(oAssembly)) //Return if the assembly isn't installed
            {
                return;
            }
            uint iAssemblyAddress = GetAssemblyAddress(oAssembly);

            for (ushort i = 0; i < iCalDateSize; i++)
            {
                // Zero is written through WriteEEProm, so the checksum is adjusted for each
                // cleared word.
                WriteEEProm(oAssembly, iAssemblyAddress, (ushort)(i + iCalDateLoc), 0);
            }
            return;
        }

        /// <summary>
        /// Returns the time at which a F6000 instrument was last calibrated.  This is defined to be
        /// the latest of all the cal times of every possible sub-assembly.  Values found in those
        /// eeproms but that aren't part of this instrument will be ignored.
        /// </summary>
        /// <returns>the time at which a F6000 instrument was last calibrated</returns>
        public DateTime GetLatestCalibrationDateTime()
        {
            DateTime retVal = DateTime.MinValue;
            // Walks every value of the assembly enum; absent assemblies and unreadable dates give
            // MinValue, which never beats the current maximum.
            foreach (EF6SeriesAssembly eAssembly in Enum.GetValues(typeof(EF6SeriesAssembly)))
            {
                DateTime dtAssyCal = GetAssemblyCalibrationDateTime(eAssembly);
                // Keeps the strictly later date, so the result is MinValue when no assembly holds
                // a valid calibration date.
                if (DateTime.Compare(dtAssyCal, retVal) > 0)
                {
                    retVal = dtAssyCal;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Convert unsigned integer value to ascii for date and time from comparison
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private ushort I2A(int i)
        {
            //0 pad enough digits - 9 is 0009 - 1979 is 1979 etc.
            string val = i.ToString("0000");
            //char to ascii
            byte[] by = System.Text.Encoding.ASCII.GetBytes(val);

            //last 2 chars
            ushort retVal = (ushort)(by[2] << 8 | by[3]);
            // Formats the value to four digits and keeps the last two ASCII bytes, high byte
            // first; minute 45 becomes "0045" and then 0x3435, and day 9 becomes "0009" and then
            // 0x3039.
            return retVal;
        }

        /// <summary>
        /// Convert raw ascii 2-chars to int
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        private int A2I(ushort u)
        {
            // Reverses I2A by splitting the word into its high and low ASCII bytes, so 0x3039
            // becomes "09", which parses to 9.
            int retVal;
            byte[] by = new byte[4];
            //native word order
            by[0] = (byte)((u >> 8) & 0xff);
            by[1] = (byte)(u & 0xff);

            // Text that does not parse as an integer gives 0.
            if (!int.TryParse(System.Text.Encoding.ASCII.GetString(by), out retVal))
            {
                return 0;
            }
            else
            {
                return retVal;
            }

        }
        #endregion 
        
        #region Instrument Model and Hardware
        /// <summary>
        /// Snapshot of installed hardware taken by the constructor; every presence, option, model
        /// and firmware query reads from it.
        /// </summary>
        private ReadHardwarePresent m_oHardwarePresent;
        /// <summary>
        /// Is the feature/assembly querried installed
        /// </summary>
        public bool IsInstalled(EHardwareOptions oOption)
        {
            // Answers from the snapshot taken at construction, with no new query to the
            // instrument.
            return (m_oHardwarePresent.HasCapability(oOption));
        }

        /// <summary>
        /// Firmware Version of CPU
        /// </summary>
        /// <returns></returns>
        public Version FirmwareVersion()
        {
            return m_oHardwarePresent.FirmwareVersion;
        }

        /// <summary>
        /// Firmware Build of Cpu
        /// </summary>
        /// <returns></returns>
        public int FirmwareBuild()
        {
            return m_oHardwarePresent.FirmwareBuild;
        }

        /// <summary>
        /// Return model id of test system
        /// </summary>
        /// <returns></returns>
        public EModelId InstrumentModel()
        {
            return m_oHardwarePresent.ModelID;
        }

        /// <summary>
        /// Does this test set have the CPU100 or CPU200 instead of the older CPU 35/35
        /// </summary>
        /// <returns></returns>
        public bool IsHighSpeedCPU()
        {
            // True if either the CPU100 or the CPU200 option is reported.
            return ((m_oHardwarePresent.HasCapability(EHardwareOptions.CPU100) || (m_oHardwarePresent.HasCapability(EHardwareOptions.CPU200))));
        }

        #endregion 
        #endregion

        
        
        

        /// <summary>
        /// Returns null when the assembly is absent or when it is the AIM and the AIM option is not
        /// installed; if the EEPROM read fails, an empty AssemblyInfo is returned.
        /// </summary>
        public AssemblyInfo GetAssemblyInfo(EF6SeriesAssembly oAssembly)
        {
            if (!AssemblyPresent(oAssembly))
                return null;

	        if( oAssembly == EF6SeriesAssembly.AIM && !IsInstalled( EHardwareOptions.AIM ) )
                return null;

            AssemblyInfo nfo = new AssemblyInfo();


            // The whole 256-word EEPROM is read in one command, and the fields are then taken from
            // fixed word indexes.
            uint iAssemblyAddress = GetAssemblyAddress(oAssembly);
            ushort[] ushDat = new ushort[iEEPROMSize];
            if (ReadEEPROM(iAssemblyAddress, 0, ref ushDat))
            {

                // The word at location 28 goes into the upper 16 bits and the word at 27 into the
                // lower 16 bits, and the result is turned into decimal text.
                nfo.SerialNo = (((ushDat[iLocSerialNumberLS] & 0xffff) << iASCIISerialNumSize) +
                    (ushDat[iLocSerialNumberMS] & 0xffff)).ToString();

                // Extract the Part Number
                byte[] bPart = new byte[(int)4];
                string sPartNo = "";
                // Collects the non-zero bytes picked from each word starting at location 3 and
                // appends them as ASCII, and the text is trimmed at the end.
                for (int i = 0; i <= iPartNumberLen; i++)
                {
                    int iCount = 0;
                    byte b = (byte)((ushDat[iLocParNumber + i] >> 16) & 0xff);
                    if (b != 0)
                        bPart[iCount++] = b;
                    b = (byte)((ushDat[iLocParNumber + i] >> 24) & 0xff);
                    if (b != 0)
                        bPart[iCount++] = b;
                    b = (byte)(ushDat[iLocParNumber + i] & 0xff);
                    if (b != 0)
                        bPart[iCount++] = b;
                    b = (byte)((ushDat[iLocParNumber + i] >> 8) & 0xff);
                    if (b != 0)
                        bPart[iCount++] = b;

                    sPartNo += System.Text.Encoding.ASCII.GetString(bPart, 0, iCount);
                }
                nfo.PartNo = sPartNo.Trim();

                // Extract the Revision
                string sRev = "";
                // Decodes the two revision words from location 9 with the same byte picking as the
                // part number and reuses the same byte buffer.
                for (int i = 0; i < iBoardRevLen; i++)
                {
                    int iCount = 0;
                    byte b = (byte)((ushDat[iLocBoardRev + i] >> 16) & 0xff);
                    if (b != 0)
                        bPart[iCount++] = b;
                    b = (byte)((ushDat[iLocBoardRev + i] >> 24) & 0xff);
                    if (b != 0)
                        bPart[iCount++] = b;
                    b = (byte)(ushDat[iLocBoardRev + i] & 0xff);
                    if (b != 0)
                        bPart[iCount++] = b;
                    b = (byte)((ushDat[iLocBoardRev + i] >> 8) & 0xff);
                    if (b != 0)
                        bPart[iCount++] = b;

                    sRev += System.Text.Encoding.ASCII.GetString(bPart, 0, iCount);
                }
                nfo.Rev = sRev.Trim();



                // Extract and format the date of calibration 
                DateTime dtCalDate = GetAssemblyCalibrationDateTime(oAssembly);
                // Formatted as yyyy/MM/dd HH:mm:ss, or left empty when no valid calibration date
                // is stored.
                nfo.LastCalibrated = (dtCalDate == DateTime.MinValue) ? string.Empty : dtCalDate.ToString("yyyy/MM/dd HH:mm:ss");

            }

            return nfo;
        }



        

        /// <summary>
        /// Returns the F6000's Ethernet MAC Address in form of XX:XX:XX:XX:XX:XX
        /// </summary>
        /// <returns></returns>
        public string GetMACAddress()
        {
            uint iCPUAddress = GetAssemblyAddress(EF6SeriesAssembly.CPU);
            // Reads the full CPU EEPROM and then takes the three words from location 54.
            ushort[] ushDat = new ushort[iEEPROMSize];
            if (ReadEEPROM(iCPUAddress, 0, ref ushDat))
            {
                string sRet = "";
                for (int i = 0; i < iMACAddressLen; i++)
                {
                    byte bValue1 = (byte)((ushDat[iLocMACAddress + i] >> 8) & 0xff);
                    byte bValue2 = (byte)(ushDat[iLocMACAddress + i] & 0xff);

                    // Each word gives two hex byte pairs with the high byte first; the words
                    // 0x0012, 0x3456 and 0x789A give "00:12:34:56:78:9A:" before the trailing
                    // colon is removed.
                    sRet += bValue1.ToString("X2") + ":" + bValue2.ToString("X2") + ":";
                }

                return sRet.Substring(0, (sRet.Length - 1));
            }

            // Returned when the read fails.
            return string.Empty;
            
        }

        public bool ReadOffsetGain( EF6SeriesAssembly oAmpID, int iStep, ref int iOffset, ref int iGain )
        {
            // Returns false without touching the outputs when the assembly is absent; the outputs
            // also stay unchanged when the read fails.
            if( !AssemblyPresent( oAmpID ) )
                return false;

            uint addr = GetAssemblyAddress(oAmpID);
            // Each step maps to a word pair, with offset first and gain second;
            // GetOffsetGainLocation gives 0 for an unknown step.
            ushort loc = GetOffsetGainLocation(iStep);
            ushort[] data = new ushort[2];

            bool retVal = ReadEEPROM(addr, loc, ref data);
            if (retVal)
            {
                // The raw words are reinterpreted as signed 16-bit values, so 0xFFFF reads as -1.
                short v1 = (short)data[0];
                short v2 = (short)data[1];
                iOffset = v1;
                iGain = v2;
            }
            return retVal;
        }

        public bool WriteOffsetGain( EF6SeriesAssembly oAmpID, int iStep, int iOffset, int iGain, CalWorkbook obook )
        {
            uint addr = GetAssemblyAddress(oAmpID);
            ushort loc = GetOffsetGainLocation(iStep);
            ushort[] data = new ushort[2];
            // Values are cut to their lower 16 bits; -1 is stored as 0xFFFF and reads back as -1
            // through ReadOffsetGain.
            data[0] = (ushort)(iOffset & 0xffff);
            data[1] = (ushort)(iGain & 0xffff);
            // Written straight through WriteEEPROM_NoChecksum, so the checksum word at 255 is not
            // adjusted here; FixEEProm recomputes it.
            return (WriteEEPROM_NoChecksum(addr, loc, data));
        }

        /// <summary>
        /// Single-word read; the success flag of the inner read is not returned to the caller.
        /// </summary>
        public ushort ReadEEPROM(uint iAddress, ushort iLocation)
        {
            ushort[] buffer = new ushort[1];
            ReadEEPROM(iAddress, iLocation, ref buffer);
            return (buffer[0]);
        }

        /// <summary>
        /// Writes one word and keeps the checksum rule that all 256 words sum to zero modulo
        /// 0x10000; returns false if the assembly is absent, the word does not read back, the
        /// checksum does not read back or the final sum is not zero.
        /// </summary>
        public bool WriteEEProm(EF6SeriesAssembly oAssemID, uint iAddress, ushort iLocation, int iData)
        {
            if (!AssemblyPresent(oAssemID))
                return false;

            ushort[] buffer1 = new ushort[1];
            ushort[] buffer2 = new ushort[1];
            ushort[] buffer3 = new ushort[1];
            buffer2[0] = (ushort)iData;

            // The old value has to be read before the write, because the checksum correction needs
            // the difference between the new and the old value.
            ReadEEPROM(iAddress, iLocation, ref buffer1);
            WriteEEPROM_NoChecksum(iAddress, iLocation, buffer2);
            ReadEEPROM(iAddress, iLocation, ref buffer3);

            // A read-back mismatch returns false before the checksum is touched.
            if (buffer2[0] != buffer3[0])
            {
                return false;
            }


            int checksum = 0;
            ReadChecksum(oAssemID, ref checksum);

            // Subtracting the change keeps the sum at zero: with old 0x0010, new 0x0030 and
            // checksum 0x1000, the difference is 0x20 and the new checksum is 0x0FE0.
            int ndif = buffer2[0] - buffer1[0];
            // Masking to 16 bits wraps negative results, so a checksum of 0x0010 with a difference
            // of 0x20 becomes 0xFFF0.
            int achecksum = (checksum - ndif) & 0xffff;
            WriteChecksum(oAssemID, achecksum);

            ReadChecksum(oAssemID, ref checksum);
            if (checksum != achecksum)
            {
                return false;
            }

            // Re-reads all 256 words to confirm that the whole EEPROM, checksum included, still
            // sums to zero.
            ushort[] buffer = new ushort[iEEPROMSize];
            ReadEEPROM(iAddress, 0, ref buffer);

            checksum = 0;
            for (int i = 0; i < iEEPROMSize; i++)
                checksum += buffer[i];

            // Only the lower 16 bits of the sum count, which matches the modulo-0x10000 checksum
            // rule.
            checksum &= 0xffff;

            if (checksum != 0)
            {
                return false;
            }
            return true;
        }

        public bool ReadChecksum(EF6SeriesAssembly oAssemID, ref int iChecksum)
        {
            uint addr = GetAssemblyAddress(oAssemID);
            ushort[] buffer = new ushort[1];
            // The checksum is always the last word, at location 255.
            bool retVal = ReadEEPROM(addr, 255, ref buffer);
            if (retVal)
                iChecksum = buffer[0];
            return retVal;
        }

        public bool WriteChecksum(EF6SeriesAssembly oAssemID, int iChecksum)
        {
            uint addr = GetAssemblyAddress(oAssemID);
            // Written raw at location 255; this call does not check or correct the rest of the
            // EEPROM.
            ushort loc = 255;
            ushort[] buffer = new ushort[1];
            buffer[0] = (ushort)iChecksum;
            return (WriteEEPROM_NoChecksum(addr, loc, buffer));
        }

        public bool AmplifierAvailable( EF6SeriesAssembly oAssembly )
        {
            // Only the six amplifier slots can return true; any other assembly, or an absent one,
            // falls through to false.
            if( AssemblyPresent( oAssembly ) )
            {
	            // Make sure the AIM isn't installed in the second level slot, or the high current slots (B1 through B3)
                switch(oAssembly) 
		        {
			        // The slot counts as available only when none of the listed high-current or
			        // high-voltage amplifier options is installed, for example IAmp3 needs
			        // LARGE_HCAMP, MED_HCAMP and SMALL_HCAMP all absent.
			        case EF6SeriesAssembly.IAmp1:
				        return !this.IsInstalled( EHardwareOptions.SMALL_HCAMP );
			        case EF6SeriesAssembly.IAmp2:
				        return !this.IsInstalled( EHardwareOptions.MED_HCAMP ) &&
				               !this.IsInstalled( EHardwareOptions.SMALL_HCAMP );
		            case EF6SeriesAssembly.IAmp3:
				        return !this.IsInstalled( EHardwareOptions.LARGE_HCAMP ) &&
				               !this.IsInstalled( EHardwareOptions.MED_HCAMP ) &&
                               !this.IsInstalled(EHardwareOptions.SMALL_HCAMP);
		            case EF6SeriesAssembly.VIAmp1:
				        return !this.IsInstalled( EHardwareOptions.SMALL_HCAMP );
			        case EF6SeriesAssembly.VIAmp2:
				        return !this.IsInstalled( EHardwareOptions.MED_HVAMP ) &&
				               !this.IsInstalled( EHardwareOptions.SMALL_HCAMP );
			        case EF6SeriesAssembly.VIAmp3:
				        return !this.IsInstalled( EHardwareOptions.LARGE_HVAMP ) &&
                               !this.IsInstalled(EHardwareOptions.MED_HVAMP) &&
						       !this.IsInstalled( EHardwareOptions.SMALL_HCAMP );
		        }
            }

            return false;
        }

        public bool AssemblyPresent(EF6SeriesAssembly oAssembly)
        {
            // Each plug-in assembly is one bit of the hardware mask; DC and CPU are always
            // reported present, and any other value returns false.
            switch (oAssembly)
            {
                case EF6SeriesAssembly.IAmp1:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x0008) != 0 ? true : false;
                case EF6SeriesAssembly.IAmp2:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x0010) != 0 ? true : false;
                case EF6SeriesAssembly.IAmp3:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x0020) != 0 ? true : false;
                case EF6SeriesAssembly.VIAmp1:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x0040) != 0 ? true : false;
                case EF6SeriesAssembly.VIAmp2:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x0080) != 0 ? true : false;
                case EF6SeriesAssembly.VIAmp3:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x0100) != 0 ? true : false;
                case EF6SeriesAssembly.Analog:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x0004) != 0 ? true : false;
                case EF6SeriesAssembly.Logic:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x00002) != 0 ? true : false;
                case EF6SeriesAssembly.AIM:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x2000) != 0 ? true : false;
                case EF6SeriesAssembly.PowerSupply:
                    return ((int)m_oHardwarePresent.HardwareMask & 0x0001) != 0 ? true : false;
                case EF6SeriesAssembly.DC:
                    return true;
                case EF6SeriesAssembly.CPU:
                    return true;
            }
            return false;
        }





        #region private methods

        private uint GetAssemblyAddress(EF6SeriesAssembly eAssy)
        {
            // Every assembly the switch knows gets a fixed bus address, and any other value
            // throws.
            uint iAddress = 0;

            switch (eAssy)
            {
                case EF6SeriesAssembly.IAmp1:
                    iAddress = iIAmp1Addr;
                    break;
                case EF6SeriesAssembly.IAmp2:
                    iAddress = iIAmp2Addr;
                    break;
                case EF6SeriesAssembly.IAmp3:
                    iAddress = iIAmp3Addr;
                    break;
                case EF6SeriesAssembly.VIAmp1:
                    iAddress = iVIAmp1Addr;
                    break;
                case EF6SeriesAssembly.VIAmp2:
                    iAddress = iVIAmp2Addr;
                    break;
                case EF6SeriesAssembly.VIAmp3:
                    iAddress = iVIAmp3Addr;
                    break;
                case EF6SeriesAssembly.Analog:
                    iAddress = iAnalogIOAddr;
                    break;
                case EF6SeriesAssembly.Logic:
                    iAddress = iLogicIOAddr;
                    break;
                case EF6SeriesAssembly.PowerSupply:
                    iAddress = iPSupplyAddr;
                    break;
                case EF6SeriesAssembly.CPU:
                    iAddress = iCPUAddr;
                    break;
                case EF6SeriesAssembly.AIM:
                    iAddress = iAIMBoardAddr;
	                break;
                case EF6SeriesAssembly.DC:
                    iAddress = iDCBoardAddr;
	                break;
                default:
                    throw new Exception(SR.Cal_Error_InvalidAssembly);
            }

            return iAddress;
        }

        private ushort GetOffsetGainLocation(int iStep)
        {
            // Unknown step numbers give location 0.
            ushort loc = 0;
            switch (iStep)
            {
                // I Amp 1...
                case 1:
	            case 8:
	            case 15:
		            // Steps 1 to 21 repeat every 7 steps and use word pairs 64 through 76, so
		            // steps 1, 8 and 15 all share location 64.
		            loc = 64;
		            break;
	            case 2:
	            case 9:
	            case 16:
		            loc = 66;
                    break;
	            case 3:
	            case 10:
	            case 17:
		            loc = 68;
		            break;
	            case 4:
	            case 11:
	            case 18:
		            loc = 70;
		            break;
	            case 5:
	            case 12:
	            case 19:
		            loc = 72;
		            break;
	            case 6:
	            case 13:
	            case 20:
		            loc = 74;
		            break;
	            case 7:
	            case 14:
	            case 21:
		            loc = 76;
		            break;
	            // I Amp 2...
	            case 22:
	            case 36:
	            case 50:
		            // Steps 22 to 63 repeat every 14 steps and use word pairs 64 through 90, so
		            // steps 22, 36 and 50 share location 64 and steps 35, 49 and 63 share location
		            // 90.
		            loc = 64;
		            break;
	            case 23:
	            case 37:
	            case 51:
		            loc = 66;
                    break;
	            case 24:
	            case 38:
	            case 52:
		            loc = 68;
		            break;
	            case 25:
	            case 39:
	            case 53:
		            loc = 70;
		            break;
	            case 26:
	            case 40:
	            case 54:
		            loc = 72;
		            break;
	            case 27:
	            case 41:
	            case 55:
		            loc = 74;
		            break;
	            case 28:
	            case 42:
	            case 56:
		            loc = 76;
		            break;
	            case 29:
	            case 43:
	            case 57:
		            loc = 78;
		            break;
	            case 30:
	            case 44:
	            case 58:
		            loc = 80;
		            break;
	            case 31:
	            case 45:
	            case 59:
		            loc = 82;
		            break;
	            case 32:
	            case 46:
	            case 60:
		            loc = 84;
		            break;
	            case 33:
	            case 47:
	            case 61:
		            loc = 86;
		            break;
	            case 34:
	            case 48:
	            case 62:
		            loc = 88;
		            break;
	            case 35:
	            case 49:
	            case 63:
		            loc = 90;
                    break;
            }

            return loc;

        }

        /// <summary>
        /// Reads as many words as the buffer holds, starting at the given location, and then
        /// replaces the caller's buffer with the returned data; any exception gives false.
        /// </summary>
        private bool ReadEEPROM( uint iAddress, ushort iLocation, ref ushort[] buffer )
        {
            try
            {
                ReadFromEEPROM oCmd = new ReadFromEEPROM();
                oCmd.EEPROMAddress = iAddress;
                oCmd.EEPROMLocation = iLocation;
                // The word count comes from the buffer length, so callers choose how many words to
                // read by the size of the array they pass.
                oCmd.EEPROMWordCount = (short)buffer.Length;
                oCmd.Execute( m_oChannel );
                // The buffer reference is swapped for the command's array, so the result may
                // differ in length from the array passed in.
                buffer = oCmd.EEPROMData;
                return true;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Writes the words without updating location 255, so after calling this the checksum only
        /// holds again once the difference is corrected or FixEEProm runs.
        /// </summary>
        private bool WriteEEPROM_NoChecksum(uint iAddress, ushort iLocation, ushort[] buffer)
        {
            try
            {
                WriteToEEPROM oCmd = new WriteToEEPROM();
                oCmd.EEPROMAddress = iAddress;
                oCmd.EEPROMLocation = iLocation;
                oCmd.EEPROMData = buffer;
                oCmd.Execute(m_oChannel);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Recomputes the checksum word so that all 256 words sum to zero modulo 0x10000; nothing
        /// is written when the assembly is absent or the stored checksum already matches.
        /// </summary>
        public void FixEEProm( EF6SeriesAssembly oAssemID )
        {
            if( !AssemblyPresent( oAssemID ) )
                return;

            ushort[] buffer = new ushort[iEEPROMSize];
            uint addr = GetAssemblyAddress(oAssemID);
            ReadEEPROM(addr, (ushort)0, ref buffer);
            int checksum = 0;
            // Sums words 0 through 254, which excludes the checksum word itself.
            for (int i = 0; i < 255; i++)
                checksum += buffer[i];

            // Negating and masking gives the value that brings the total to zero; a sum of 0x12345
            // becomes 0xDCBB, and 0x12345 + 0xDCBB = 0x20000, whose lower 16 bits are zero.
            checksum = (-checksum) & 0xffff;

            if (checksum != buffer[255])
            {
                WriteChecksum(oAssemID, checksum);
            }


        }
        #endregion

        #region private classes
        /// <summary>
        /// Plain data holder filled by GetAssemblyInfo with text fields decoded from one assembly's
        /// EEPROM.
        /// </summary>
        public class AssemblyInfo
        {
            public bool Present;
            public string SerialNo;
            public string PartNo;
            public string Rev;
            public string F6kMAC;
            public string LastCalibrated;
        }
        #endregion
    }
}
