/*
 * Wraps a single calibration-results workbook held in m_oWorkbook and forwards cell reads, writes,
 * copies, moves, renames and saves to the inherited SpreadsheetIO helpers, passing that workbook
 * each time. Open must succeed before the other calls make sense. It loads the file, then checks
 * the first fourteen worksheet code names against a fixed order, and discards the workbook if any
 * differ. Close releases the workbook and clears the field, so bIsFileOpen reports false
 * afterwards. SaveTemplateToFile writes an embedded .xls template resource to disk, and
 * MakeValidWorkbookFileName finds a file path that does not yet exist.
 */
namespace Obsaro.F6.Calibration
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Diagnostics; // Debug.write
    using System.Drawing.Drawing2D;

    using Syncfusion.XlsIO;
    using Syncfusion.Windows.Forms.CellGrid;

    using log4net;
    using log4net.Config;

    using Obsaro.F6.Calibration;
    using Obsaro.F6.LocalizedStrings;
    using AutomatedTests; // dictionary

    // ================================================================================
    public class CalWorkbook : SpreadsheetIO
    {
        /// <summary>
        /// The only workbook this instance acts on; null means no file is open, and every
        /// forwarding method passes it along as it stands.
        /// </summary>
        private IWorkbook m_oWorkbook;
    
        // ----------------------------------------------------------------------------
        public bool bIsFileOpen()
        {
            // True only between a successful Open and the next Close; a failed open or a failed
            // validation leaves it false.
            return (m_oWorkbook != null);
        }

        // ----------------------------------------------------------------------------
        // allow excel file to be physically open while setting up cal procedure
        public bool Open(string sFilename)
        {
            // When OpenWorkbook returns null, its LastError text is shown and Open reports failure
            // before any validation is attempted.
            m_oWorkbook = OpenWorkbook(sFilename);
            if (m_oWorkbook == null)
            {
                MessageBox.Show(LastError);
                return false;
            }

            // validate the template file we just opened
            if (!IsCalibrationWorkbook())
            {
                MessageBox.Show(SR.Cal_NotValidCalibrationResultsFile(sFilename));
                m_oWorkbook.Close();
                m_oWorkbook = null;
            }

            // Result is true only when both opening and validation succeeded.
            return (m_oWorkbook != null);
        }

        // ----------------------------------------------------------------------------
        public bool Save()
        {
            return SaveWorkbook(m_oWorkbook);
        }

        // ----------------------------------------------------------------------------
        public bool SaveAs(string sFilename)
        {
            return SaveAsWorkbook(m_oWorkbook, sFilename);
        }

        // ----------------------------------------------------------------------------
        public void Close()
        {
            // The field is cleared even when closing fails, so after Close the instance always
            // reports no open file and the failure shows only as a message box.
            if (!CloseWorkbook(m_oWorkbook))
            {
                MessageBox.Show(LastError);
            }
            m_oWorkbook = null;
        }

        // ----------------------------------------------------------------------------
        public string ReadCell(int iWorksheet, int iRow, string sCol)
        {
            // The two ReadCell overloads differ only in taking the column as a string or as a
            // number; both read from the held workbook.
            return ReadCell(m_oWorkbook, iWorksheet, iRow, sCol);
        }
        public string ReadCell(int iWorksheet, int iRow, int iCol)
        {
            return ReadCell(m_oWorkbook, iWorksheet, iRow, iCol);
        }

        // ----------------------------------------------------------------------------
        public void WriteCell(string sText, int iWorksheet, int iRow, string sCol, ECellOptions oCellOpt)
        {
            // The WriteCell overloads cover text, double and DateTime values, each with a string
            // or numeric column; only the double and DateTime forms take a format string.
            WriteCell(sText, m_oWorkbook, iWorksheet, iRow, sCol, oCellOpt);
        }
        public void WriteCell(string sText, int iWorksheet, int iRow, int iCol, ECellOptions oCellOpt)
        {
            WriteCell(sText, m_oWorkbook, iWorksheet, iRow, iCol, oCellOpt);
        }
        public void WriteCell(double dValue, int iWorksheet, int iRow, int iCol, ECellOptions oCellOpt, string sFormat)
        {
            WriteCell(dValue, m_oWorkbook, iWorksheet, iRow, iCol, oCellOpt, sFormat);
        }
        public void WriteCell(double dValue, int iWorksheet, int iRow, string sCol, ECellOptions oCellOpt, string sFormat)
        {
            WriteCell(dValue, m_oWorkbook, iWorksheet, iRow, sCol, oCellOpt, sFormat);
        }
        public void WriteCell(DateTime dtValue, int iWorksheet, int iRow, int iCol, ECellOptions oCellOpt, string sFormat)
        {
            WriteCell(dtValue, m_oWorkbook, iWorksheet, iRow, iCol, oCellOpt, sFormat);
        }
        public void WriteCell(DateTime dtValue, int iWorksheet, int iRow, string sCol, ECellOptions oCellOpt, string sFormat)
        {
            WriteCell(dtValue, m_oWorkbook, iWorksheet, iRow, sCol, oCellOpt, sFormat);
        }

        // ----------------------------------------------------------------------------
        public void CopyPasteCells(int iWorksheet, int iStartRow, int iStartCol, int iEndRow, int iEndCol, int iDestRow, int iDestCol)
        {
            CopyPasteCells(m_oWorkbook, iWorksheet, iStartRow, iStartCol, iEndRow, iEndCol, iDestRow, iDestCol);
        }

        // ----------------------------------------------------------------------------
        public void MoveCellBlock(int iWorksheet, int iStartRow, int iStartCol, int iRowCount, int iColCount)
        {
            MoveCellBlock(m_oWorkbook, iWorksheet, iStartRow, iStartCol, iRowCount, iColCount);
        }

        // ----------------------------------------------------------------------------
        public void RenameWorksheet(int iWorksheet, string sName)
        {
            RenameSheet(m_oWorkbook, iWorksheet, sName);
        }

        // ----------------------------------------------------------------------------
        public int NumberOfColumns(int iWorksheet)
        {
            return NumberOfColumns(m_oWorkbook, iWorksheet);
        }

        // ----------------------------------------------------------------------------
        public bool SaveTemplateToFile(string sFQFilename)
        {
            // The resource name is built from the namespace path, csTemplateFilename and an .xls
            // extension, so the embedded resource must be named to match exactly.
            string sTemplate = string.Format("Obsaro.F6.Calibration.{0}.xls", csTemplateFilename);
            Stream stream = typeof(CalWorkbook).Assembly.GetManifestResourceStream(sTemplate);
            try
            {
                // The output file is pre-sized to the resource length, and the whole resource goes
                // through one byte array in a single read and a single write.
                using (Stream file = File.Create(sFQFilename, (int)stream.Length))
                {
                    byte[] bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, bytes.Length);
                    file.Write(bytes, 0, bytes.Length);
                    file.Close();
                    stream.Close();
                    return true;
                }
            }
            catch
            {
                // Any exception while creating or writing the file ends in false instead of
                // propagating to the caller.
                return false;
            }
        }
        // ----------------------------------------------------------------------------
        public string MakeValidWorkbookFileName(string sPath)
        {
            // Caps the search so the loop ends even in a folder full of numbered copies.
            const int iMaxAttempts = 100;
            string sFolder = Path.GetDirectoryName(sPath);
            // better let excel save the file as the right type please
            string sFilename = Path.GetFileNameWithoutExtension(sPath);
            string sExt = Path.GetExtension(sPath);
            // find first valid filename and return it
            for (int attempt = 0; attempt < iMaxAttempts; attempt++)
            {
                if (!File.Exists(sPath))
                {
                    return sPath; // good to go
                }
                // Example: if C:\Cal\Results.xls exists, the next candidates are
                // C:\Cal\Results0.xls, then Results1.xls and so on, each tested at the top of the
                // following pass.
                string sNewName = string.Format("{0}{1}{2}", sFilename, attempt, sExt);
                sPath = Path.Combine(sFolder, sNewName);
            }
            // Empty string tells the caller that the original path and the numbered variants
            // Results0 through Results98 all exist.
            return string.Empty; // oops unable to create a valid filename!
        }
        // ----------------------------------------------------------------------------
        public bool IsCalibrationWorkbook()
        {
            // Needs an open workbook; sheets beyond the fourteenth are allowed and never checked.
            if (m_oWorkbook.Worksheets.Count < 14)
            {   // too few worksheets
                return false;
            }
            // verify each worksheet name matches up
            for (int idx = 0; idx < 14; idx++)
            {
                // Compares each sheet's CodeName rather than its visible Name, and stops at the
                // first position that does not match.
                if (!VerifyWorksheetNames(idx, m_oWorkbook.Worksheets[idx].CodeName))
                {
                    return false;
                }
            }
            return true;
        }
        // --------------------------------------------------------------
        private bool VerifyWorksheetNames(int idx, string sName)
        {
            // Each position from 0 to 13 expects one fixed code name, compared case-insensitively;
            // for example index 6 must be SHEET21, so a workbook with the same sheets in another
            // order fails.
            if (idx == 0) { return (sName.Equals("COVER", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 1) { return (sName.Equals("SHEET1", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 2) { return (sName.Equals("SHEET2", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 3) { return (sName.Equals("SHEET3", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 4) { return (sName.Equals("SHEET4", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 5) { return (sName.Equals("SHEET5", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 6) { return (sName.Equals("SHEET21", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 7) { return (sName.Equals("SHEET31", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 8) { return (sName.Equals("TIMERS", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 9) { return (sName.Equals("FREQUENCY", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 10) { return (sName.Equals("SHEET14", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 11) { return (sName.Equals("SHEET15", StringComparison.OrdinalIgnoreCase)); }
            if (idx == 12) { return (sName.Equals("AIM", StringComparison.OrdinalIgnoreCase)); }
            // Any index past 13 falls through to true, though IsCalibrationWorkbook only asks
            // about indices 0 to 13.
            if (idx == 13) { return (sName.Equals("AIM (2)", StringComparison.OrdinalIgnoreCase)); }
            // thought we had a new worksheet?
            return true;
        }
        // ----------------------------------------------------------------------------
    } // EOF CalWorkbook
} // EOF Obsaro.F6.Calibration
