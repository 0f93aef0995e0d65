/*
 * Records an instrument's session details, installed hardware options and assembly data into one
 * sheet of a calibration workbook, and reads selected values back by key. SaveF6kInfo is the main
 * entry point: it writes session cells first, then option flags queried from the EEPROM device,
 * then assembly rows, then battery status. The other public save methods each write a single group
 * of cells. Each cell's location is fixed in code, so a save method and the GetF6kInfo key that
 * reads its value must use the same row.
 */
using System;
using Obsaro.F6.Protocol;
using System.Windows.Forms;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Used to maintain F6K details in the workbook's F6K info sheet
    /// </summary>
    class F6KInfo
    {
        /// <summary>
        /// Sheet index passed to every ReadCell and WriteCell call in this class, so all data lives
        /// on one sheet.
        /// </summary>
        private const int iWorksheetF6kInfo = 1;
        /// <summary>
        /// Source of installed-option flags, assembly details and the MAC address. SaveF6kInfo
        /// needs it; the other public save methods and GetF6kInfo do not use it.
        /// </summary>
        private EEPROMDev m_oEEPROMDev;
        private CalWorkbook m_oCalWorkbook;
        /// <summary>
        /// Display format used only by SaveCalibrationDate. SaveSessionInfo passes its own formats
        /// instead.
        /// </summary>
        private const string m_sDateFormat = "yyyy-MMM-dd  HH:mm";

        /// <summary>
        /// Stores both references as given, without null checks. A null device only fails later,
        /// when SaveF6kInfo reaches the options step.
        /// </summary>
        public F6KInfo(EEPROMDev oEEPROMDev, CalWorkbook oWorkbook)
        {
            m_oCalWorkbook = oWorkbook;
            m_oEEPROMDev = oEEPROMDev;
        }
        /// <summary>
        /// Runs the four save steps in a fixed order. Any exception, including a
        /// NullReferenceException from a null customer or battery string, is caught and shown in a
        /// message box instead of being thrown. Cells written before the failing step are not
        /// undone here.
        /// </summary>
        public void SaveF6kInfo(DateTime dtCalDueDate, string sF6kSerialNumber, string sCustomer, string sTester, bool bSNMatchesCase,
            string sBatteryStatus)
        {
            try
            {
                SaveSessionInfo(dtCalDueDate, sCustomer, sTester, sF6kSerialNumber, bSNMatchesCase);
                SaveOptions();
                SaveAssemblies();
                SaveBatteryStatus(sBatteryStatus);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(LocalizedStrings.SR.Cal_F6kInfo_ErrorSavingInstrument,ex.Message));
            }
        }
        /// <summary>
        /// Maps a key to a fixed cell and returns that cell's text. An unrecognised key returns an
        /// empty string. Reads give the column as a number, while most saves give a letter. Each
        /// key reads the same row its save method writes: column 6 pairs with "G", 7 with "H", and
        /// battery status uses 3 on both sides.
        /// </summary>
        public string GetF6kInfo(string sRequested)
        {
            // Every call overwrites cell (1, 1) of the sheet with an empty string before reading,
            // so even a lookup changes the workbook.
            m_oCalWorkbook.WriteCell(string.Empty, iWorksheetF6kInfo, 1, 1, ECellOptions.Normal);
            string r="";
                switch (sRequested)
                {
                    case "BatteryStatus":
                            r=m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 49, 3);
                            break;
                    case "CustomerName":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 11, 6);
                            break;
                    case "Tester":
                            r=m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 12, 6);
                            break;
                    case "LogoFile":
                            r=m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 52, 6);
                            break;
                    case "CompanyName":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 53, 6);
                        break;
                    case "AddressLine1":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 54, 6);
                            break;
                    case "AddressLine2":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 55, 6);
                            break;
                    case "AddressLine3":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 56, 6);
                            break;
                    case "Temperature":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 57, 6);
                            break;
                    case "TemperatureUnits":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 57, 7);
                            break;
                    case "Humidity":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 58, 6);
                            break;
                    case "F6150AssetNo":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 60, 6);
                            break;
                    case "F6080AssetNo":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 61, 6);
                            break;
                    case "F6080SerialNo":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 62, 6);
                            break;
                    case "PreRemarks":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 63, 6);
                            break;
                    case "F6150DueDate":
                            r = m_oCalWorkbook.ReadCell(iWorksheetF6kInfo, 64, 6);
                        break;
                }

            return r;
        }
        /// <summary>
        /// Writes a timestamp into column G of the assembly's row, using rows 35 to 45, the same
        /// rows SaveAssemblies fills. This overwrites the LastCalibrated value SaveAssembly put
        /// there. For example, EF6SeriesAssembly.Logic goes to row 42.
        /// </summary>
        public void SaveCalibrationDate(EF6SeriesAssembly oAssembly, DateTime dtCalibrationDateTime)
        {
            int iRow = 0;
            string sColumn = "G";
            switch (oAssembly)
            {
                case EF6SeriesAssembly.IAmp1:
                    iRow = 35;
                    break;
                case EF6SeriesAssembly.IAmp2:
                    iRow = 36;
                    break;
                case EF6SeriesAssembly.IAmp3:
                    iRow = 37;
                    break;
                case EF6SeriesAssembly.VIAmp1:
                    iRow = 38;
                    break;
                case EF6SeriesAssembly.VIAmp2:
                    iRow = 39;
                    break;
                case EF6SeriesAssembly.VIAmp3:
                    iRow = 40;
                    break;
                case EF6SeriesAssembly.Analog:
                    iRow = 41;
                    break;
                case EF6SeriesAssembly.Logic:
                    iRow = 42;
                    break;
                case EF6SeriesAssembly.PowerSupply:
                    iRow = 43;
                    break;
                case EF6SeriesAssembly.CPU:
                    iRow = 44;
                    break;
                case EF6SeriesAssembly.AIM:
                    iRow = 45;
                    break;
                // Any assembly not listed leaves the sheet unchanged.
                default:
                    return;
            }
            m_oCalWorkbook.WriteCell(dtCalibrationDateTime,
                iWorksheetF6kInfo, iRow, sColumn,
                ECellOptions.Normal, m_sDateFormat);
        }
        /// <summary>
        /// Both overloads write to row 8, column G, the same cell SaveSessionInfo fills with the
        /// serial number.
        /// </summary>
        public void SaveInstrumentSerialNumber(uint iSerialNumber)
        {
            m_oCalWorkbook.WriteCell(iSerialNumber.ToString(), iWorksheetF6kInfo, 8, "G", ECellOptions.Normal);
        }
        public void SaveInstrumentSerialNumber(string s)
        {
            m_oCalWorkbook.WriteCell(s, iWorksheetF6kInfo, 8, "G", ECellOptions.Normal);
        }

        /// <summary>
        /// Calling Trim on a null argument throws. A whitespace-only status is skipped, so the
        /// previous cell value stays, but a non-blank status is written untrimmed.
        /// </summary>
        public void SaveBatteryStatus(string sBatteryStatus)
        {
            if (!string.IsNullOrEmpty(sBatteryStatus.Trim()))
            {
                m_oCalWorkbook.WriteCell(sBatteryStatus, iWorksheetF6kInfo, 49, 3, ECellOptions.Normal);
            }
        }

        /// <summary>
        /// Writes the same cell (row 11, G) as SaveSessionInfo, but this method also skips
        /// whitespace-only names. SaveSessionInfo skips only the empty string.
        /// </summary>
        public void SaveCustomerName(string sCustomer)
        {
            if (!string.IsNullOrEmpty(sCustomer.Trim()))
            {
                m_oCalWorkbook.WriteCell(sCustomer,
                    iWorksheetF6kInfo, 11, "G",
                    ECellOptions.Normal);
            }
        }


        private void SaveSessionInfo(DateTime dtCalDueDate, string sCustomer, string sTester,
            string sF6kSerialNumber, bool bSNMatchesCase)
        {
            // Row 2 pairs a localized label in G with the due date in H.
            m_oCalWorkbook.WriteCell(LocalizedStrings.SR.Cal_F6kInfo_CalibrationDue,iWorksheetF6kInfo, 2, "G", ECellOptions.Normal);
            m_oCalWorkbook.WriteCell(dtCalDueDate, iWorksheetF6kInfo, 2, "H", ECellOptions.Normal, "");
            // Rows 4 and 5 both take the current time, row 5 formatted "HH:mm". They come from two
            // separate DateTime.Now reads, so they can differ by the time between the calls.
            m_oCalWorkbook.WriteCell(DateTime.Now, iWorksheetF6kInfo, 4, "G", ECellOptions.Normal, "");
            m_oCalWorkbook.WriteCell(DateTime.Now, iWorksheetF6kInfo, 5, "G", ECellOptions.Normal, "HH:mm");

            m_oCalWorkbook.WriteCell(sF6kSerialNumber, iWorksheetF6kInfo, 8, "G", ECellOptions.Normal);
            // This cell is written as "True"/"False", while the option flags in column E use
            // "TRUE"/"FALSE".
            m_oCalWorkbook.WriteCell((bSNMatchesCase) ? "True" : "False", iWorksheetF6kInfo, 9, "G", ECellOptions.Normal);
            // An empty customer leaves the cell unchanged, but the tester is always written, even
            // when empty.
            if (sCustomer.Length > 0)
            {
                m_oCalWorkbook.WriteCell(sCustomer, iWorksheetF6kInfo, 11, "G", ECellOptions.Normal);
            }
            m_oCalWorkbook.WriteCell(sTester, iWorksheetF6kInfo, 12, "G", ECellOptions.Normal);
        }
        /// <summary>
        /// Writes every argument without checks. The parameter order differs from the row order:
        /// for example, the F6150 asset number goes to row 60 and the F6080 asset number to row 61.
        /// Temperature units sit beside the temperature in row 57, column H.
        /// </summary>
        public void SaveF6KCertInfo(string sLogoFile, string sAddr1, string sAddr2,
            string sAddr3, string sTemp, string sHumidity, string sF6080AssetNo,
            string sF6150AssetNo, string sPreRemarks,
            string sF6080SerialNo, string sF6150CalibrationDueDate, string sTempUnits)
        {
            m_oCalWorkbook.WriteCell(sLogoFile, iWorksheetF6kInfo, 52, "G",
                ECellOptions.Normal);

            m_oCalWorkbook.WriteCell(sAddr1, iWorksheetF6kInfo, 54, "G",
                ECellOptions.Normal);

            m_oCalWorkbook.WriteCell(sAddr2, iWorksheetF6kInfo, 55, "G",
                ECellOptions.Normal);

            m_oCalWorkbook.WriteCell(sAddr3, iWorksheetF6kInfo, 56, "G",
                ECellOptions.Normal);

            m_oCalWorkbook.WriteCell(sTemp, iWorksheetF6kInfo, 57, "G",
                ECellOptions.Normal);
            
            m_oCalWorkbook.WriteCell(sTempUnits, iWorksheetF6kInfo, 57, "H",
                ECellOptions.Normal);
            
            m_oCalWorkbook.WriteCell(sHumidity, iWorksheetF6kInfo, 58, "G",
                ECellOptions.Normal);
            
            m_oCalWorkbook.WriteCell(sF6150AssetNo, iWorksheetF6kInfo, 60, "G",
                ECellOptions.Normal);

            m_oCalWorkbook.WriteCell(sF6080AssetNo, iWorksheetF6kInfo, 61, "G",
                ECellOptions.Normal);

            m_oCalWorkbook.WriteCell(sF6080SerialNo, iWorksheetF6kInfo, 62, "G",
                ECellOptions.Normal);

            m_oCalWorkbook.WriteCell(sPreRemarks, iWorksheetF6kInfo, 63, "G",
                ECellOptions.Normal);

            m_oCalWorkbook.WriteCell(sF6150CalibrationDueDate, iWorksheetF6kInfo, 64, "G",
                ECellOptions.Normal);

        }
        /// <summary>
        /// Writes one flag per option into column E, rows 16 to 30.
        /// </summary>
        private void SaveOptions()
        {
            SaveOption(
                m_oEEPROMDev.IsInstalled(EHardwareOptions.EXTGPS)
                , 16
                );

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.EXTCLK),
                17);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.INTCLK),
                18);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.INTGPS),
                19);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.INTMOD),
                20);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.EXTMOD),
                21);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.INTSIOP),
                22);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.EXTSIOP),
                23);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.INTSIOE),
                24);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.EXTSIOE),
                25);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.DC),
                26);

            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.F6150),
                27);
            
            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.EXTERNAL_PROBE_OPTION),
                28);

            // Row 29 is TRUE when either of two options is installed. Every other row reflects a
            // single option.
            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.SATELLITE_OPTION) || m_oEEPROMDev.IsInstalled(EHardwareOptions.EXTPROC),
                    29);
            
            SaveOption(m_oEEPROMDev.IsInstalled(EHardwareOptions.SIO3OPTION),
                    30);

        }
        private void SaveOption(bool bOption, int iRow)
        {
            m_oCalWorkbook.WriteCell((bOption) ? "TRUE" : "FALSE", iWorksheetF6kInfo, iRow, "E", ECellOptions.Normal);
        }
        /// <summary>
        /// Fills rows 35 to 45 with one assembly each, in the same row order as
        /// SaveCalibrationDate.
        /// </summary>
        private void SaveAssemblies()
        {
            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.IAmp1),
                35);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.IAmp2),
                36);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.IAmp3),
                37);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.VIAmp1),
                38);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.VIAmp2),
                39);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.VIAmp3),
                40);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.Analog),
                41);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.Logic),
                42);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.PowerSupply),
                43);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.CPU),
                44);

            SaveAssembly(
                m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.AIM),
                45);

            // The MAC address shares row 35 with the first assembly, placed in column H beyond
            // that row's D–G assembly cells.
            m_oCalWorkbook.WriteCell(m_oEEPROMDev.GetMACAddress(),
                iWorksheetF6kInfo, 35, "H", ECellOptions.Normal);

        }
        /// <summary>
        /// A null assembly record writes nothing, so that row keeps its previous contents.
        /// Otherwise columns D to G receive the serial, part number, revision and last-calibrated
        /// value.
        /// </summary>
        private void SaveAssembly(EEPROMDev.AssemblyInfo oAssemblyInfo, int iRow)
        {
            if (oAssemblyInfo != null)
            {
                string sColumn = "D";
                m_oCalWorkbook.WriteCell(oAssemblyInfo.SerialNo,
                    iWorksheetF6kInfo, iRow, sColumn, ECellOptions.Normal);

                sColumn = "E";
                m_oCalWorkbook.WriteCell(oAssemblyInfo.PartNo,
                    iWorksheetF6kInfo, iRow, sColumn, ECellOptions.Normal);

                sColumn = "F";
                m_oCalWorkbook.WriteCell(oAssemblyInfo.Rev,
                    iWorksheetF6kInfo, iRow, sColumn, ECellOptions.Normal);

                sColumn = "G";
                m_oCalWorkbook.WriteCell(oAssemblyInfo.LastCalibrated,
                    iWorksheetF6kInfo, iRow, sColumn, ECellOptions.Normal);
            }
        }
    }
}
