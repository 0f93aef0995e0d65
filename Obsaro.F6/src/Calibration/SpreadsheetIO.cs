namespace AutomatedTests
{
    using System;
    using System.IO;

    using Syncfusion.XlsIO;

    using Obsaro.F6.Calibration;

    // ================================================================================
    /// <summary>
    /// Reads and writes the cells of Excel workbooks. Worksheets, rows and columns count from 0 (column "A" is 0).
    /// Failures are kept in LastError.
    /// </summary>
    public class SpreadsheetIO
    {
        protected const string csTemplateFilename = "F6CalibrationTemplate";
        private const string csDefaultDateFormat = "yyyy-mm-dd hh:mm";

        private ExcelEngine m_oExcelEngine = new ExcelEngine();

        public string LastError { get; private set; } = string.Empty;

        // ----------------------------------------------------------------------------
        public IWorkbook OpenWorkbook(string sFilename)
        {
            try
            {
                return m_oExcelEngine.Excel.Workbooks.Open(sFilename);
            }
            catch (Exception e)
            {
                LastError = string.Format("{0}: {1}", sFilename, e.Message);
                return null;
            }
        }

        // ----------------------------------------------------------------------------
        public bool SaveWorkbook(IWorkbook oWorkbook)
        {
            try
            {
                oWorkbook.Save();
                return true;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return false;
            }
        }

        // ----------------------------------------------------------------------------
        public bool SaveAsWorkbook(IWorkbook oWorkbook, string sFilename)
        {
            try
            {
                oWorkbook.SaveAs(sFilename);
                return true;
            }
            catch (Exception e)
            {
                LastError = string.Format("{0}: {1}", sFilename, e.Message);
                return false;
            }
        }

        // ----------------------------------------------------------------------------
        public bool CloseWorkbook(IWorkbook oWorkbook)
        {
            if (oWorkbook == null)
            {
                LastError = "No workbook is open.";
                return false;
            }
            oWorkbook.Close();
            return true;
        }

        // ----------------------------------------------------------------------------
        public string ReadCell(IWorkbook oWorkbook, int iWorksheet, int iRow, string sCol)
        {
            return ReadCell(oWorkbook, iWorksheet, iRow, ColumnIndex(sCol));
        }
        public string ReadCell(IWorkbook oWorkbook, int iWorksheet, int iRow, int iCol)
        {
            return Cell(oWorkbook, iWorksheet, iRow, iCol).DisplayText;
        }

        // ----------------------------------------------------------------------------
        public void WriteCell(string sText, IWorkbook oWorkbook, int iWorksheet, int iRow, string sCol, ECellOptions oCellOpt)
        {
            WriteCell(sText, oWorkbook, iWorksheet, iRow, ColumnIndex(sCol), oCellOpt);
        }
        public void WriteCell(string sText, IWorkbook oWorkbook, int iWorksheet, int iRow, int iCol, ECellOptions oCellOpt)
        {
            IRange oCell = Cell(oWorkbook, iWorksheet, iRow, iCol);
            oCell.Text = sText;
            oCell.CellStyle.Font.Bold = (oCellOpt == ECellOptions.Bold);
        }
        public void WriteCell(double dValue, IWorkbook oWorkbook, int iWorksheet, int iRow, int iCol, ECellOptions oCellOpt, string sFormat)
        {
            IRange oCell = Cell(oWorkbook, iWorksheet, iRow, iCol);
            oCell.Number = dValue;
            oCell.NumberFormat = sFormat;
            oCell.CellStyle.Font.Bold = (oCellOpt == ECellOptions.Bold);
        }
        public void WriteCell(double dValue, IWorkbook oWorkbook, int iWorksheet, int iRow, string sCol, ECellOptions oCellOpt, string sFormat)
        {
            WriteCell(dValue, oWorkbook, iWorksheet, iRow, ColumnIndex(sCol), oCellOpt, sFormat);
        }
        public void WriteCell(DateTime dtValue, IWorkbook oWorkbook, int iWorksheet, int iRow, int iCol, ECellOptions oCellOpt, string sFormat)
        {
            IRange oCell = Cell(oWorkbook, iWorksheet, iRow, iCol);
            oCell.DateTime = dtValue;
            oCell.NumberFormat = string.IsNullOrEmpty(sFormat) ? csDefaultDateFormat : sFormat;
            oCell.CellStyle.Font.Bold = (oCellOpt == ECellOptions.Bold);
        }
        public void WriteCell(DateTime dtValue, IWorkbook oWorkbook, int iWorksheet, int iRow, string sCol, ECellOptions oCellOpt, string sFormat)
        {
            WriteCell(dtValue, oWorkbook, iWorksheet, iRow, ColumnIndex(sCol), oCellOpt, sFormat);
        }

        // ----------------------------------------------------------------------------
        public void CopyPasteCells(IWorkbook oWorkbook, int iWorksheet, int iStartRow, int iStartCol, int iEndRow, int iEndCol, int iDestRow, int iDestCol)
        {
            IWorksheet oSheet = oWorkbook.Worksheets[iWorksheet];
            oSheet.Range[iStartRow + 1, iStartCol + 1, iEndRow + 1, iEndCol + 1].CopyTo(oSheet[iDestRow + 1, iDestCol + 1]);
        }

        // ----------------------------------------------------------------------------
        /// <summary>
        /// Keeps the block's results as history before new ones are written over it: the earlier history right of the
        /// block moves right by the block's width, and the block's shown values (not its formulas, which stay in place
        /// for the next results) are copied into the room this makes, beside the block.
        /// </summary>
        public void MoveCellBlock(IWorkbook oWorkbook, int iWorksheet, int iStartRow, int iStartCol, int iRowCount, int iColCount)
        {
            IWorksheet oSheet = oWorkbook.Worksheets[iWorksheet];
            int iHistoryCol = iStartCol + iColCount;
            int iLastCol = oSheet.UsedRange.LastColumn - 1;
            if (iLastCol >= iHistoryCol)
            {
                oSheet.Range[iStartRow + 1, iHistoryCol + 1, iStartRow + iRowCount, iLastCol + 1].MoveTo(oSheet[iStartRow + 1, iHistoryCol + iColCount + 1]);
            }
            for (int iRow = iStartRow; iRow < iStartRow + iRowCount; iRow++)
            {
                for (int iCol = iStartCol; iCol < iHistoryCol; iCol++)
                {
                    IRange oFrom = Cell(oWorkbook, iWorksheet, iRow, iCol);
                    IRange oTo = Cell(oWorkbook, iWorksheet, iRow, iCol + iColCount);
                    double dValue = oFrom.Number;
                    if (double.IsNaN(dValue))
                    {
                        oTo.Text = oFrom.DisplayText;
                    }
                    else
                    {
                        oTo.Number = dValue;
                        oTo.NumberFormat = oFrom.NumberFormat;
                    }
                    oTo.CellStyle.Font.Bold = oFrom.CellStyle.Font.Bold;
                }
            }
        }

        // ----------------------------------------------------------------------------
        public void RenameSheet(IWorkbook oWorkbook, int iWorksheet, string sName)
        {
            oWorkbook.Worksheets[iWorksheet].Name = sName;
        }

        // ----------------------------------------------------------------------------
        public int NumberOfColumns(IWorkbook oWorkbook, int iWorksheet)
        {
            return oWorkbook.Worksheets[iWorksheet].UsedRange.LastColumn;
        }

        // ----------------------------------------------------------------------------
        private IRange Cell(IWorkbook oWorkbook, int iWorksheet, int iRow, int iCol)
        {
            return oWorkbook.Worksheets[iWorksheet][iRow + 1, iCol + 1];
        }

        // ----------------------------------------------------------------------------
        // "A" is 0, "Z" 25, "AA" 26
        private static int ColumnIndex(string sCol)
        {
            int iCol = 0;
            foreach (char c in sCol.Trim().ToUpperInvariant())
            {
                iCol = iCol * 26 + (c - 'A' + 1);
            }
            return iCol - 1;
        }
    } // EOF SpreadsheetIO
} // EOF AutomatedTests
