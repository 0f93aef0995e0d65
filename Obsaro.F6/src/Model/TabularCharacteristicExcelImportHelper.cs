using Syncfusion.XlsIO;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using log4net;
namespace Obsaro.F6.Model
{
    /// <summary>
    /// Loads the first worksheet of a spreadsheet into a tabular time characteristic: time dials
    /// across the first row, tap values down the first column.
    /// </summary>
    public class TabularCharacteristicExcelImportHelper
    {
        #region Publicdata

        /// <summary>
        /// Excel file import error enum 
        /// </summary>
        public enum EError
        {
            None,
            FileRead,
            ExcelFormat,
            FileOpen,
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Validate the entered data format in Excel sheet. This is to check that all cells contain either number or empty string
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        static bool ValidateDataFormat(DataTable dt, ref string sErrMsg)
        {
            bool bRet = true;
            sErrMsg = string.Empty;
            int lcColumn = dt.Columns.Count;
            int lcRow = dt.Rows.Count;
            int rix, cix;
            rix = cix = 0;
            for (rix = 0; rix < lcRow; rix++)
            {
                DataRow oRow = dt.Rows[rix];
                for (cix = 0; cix < lcColumn; cix++)
                {
                    // Empty cells come back as DBNull and pass the check. Reported row and column
                    // numbers are 1-based, and only the first bad cell is reported.
                    if (oRow[cix] != DBNull.Value && !NumericConversion.IsNumeric(oRow[cix].ToString()))
                    {
                        bRet = false;
                        sErrMsg = SR.ExcelImportErrorDetail(rix + 1, cix + 1, oRow[cix].ToString());
                        break;
                    }                       
                }

                if (!bRet)
                {
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Data Format is confirmed. 
        /// Update the tabular characteristic model
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="oCharacteristic"></param>
        static void FillTabularModel(DataTable dt, TableTimeCharacteristic oCharacteristic)
        {
            // The count excludes the header row and the tap column, which are indexed with a +1
            // offset below.
            int lcRows = dt.Rows.Count - 1;
            int lcColumns = dt.Columns.Count - 1;
            TableTimeCharacteristic oChar = oCharacteristic;
            oChar.TimeDialValues.Clear();
            if (dt.Rows.Count == 0)
            {
                oChar.Rows.Clear();
                return;
            }
            DataRow oRow = dt.Rows[0];
            for (int iX = 0; iX < lcColumns; iX++)
            {
                double dValue = GetTabularCellValue(oRow[iX + 1]);
                // The first blank header cell ends the time-dial list, so values to its right are
                // ignored.
                if (dValue == Double.MinValue)
                {
                    break;
                }

                oChar.TimeDialValues.Add(dValue);
            }
            oChar.Rows.Clear();
            for (int iR = 0; iR < lcRows; iR++)
            {
                oRow = dt.Rows[iR + 1];
                TableRow oTime = new TableRow();
                oTime.TapValue = GetTabularCellValue(oRow[0]);
                for (int iC = 0; iC < lcColumns; iC++)
                {
                    double dValue = GetTabularCellValue(oRow[iC + 1]);
                    // The first blank cell ends each row. Row lengths can therefore differ from
                    // the number of time dials.
                    if (dValue == Double.MinValue)
                    {
                        break;
                    }

                    oTime.Values.Add(dValue);
                }
                oChar.Rows.Add(oTime);
            }            
        }

        static double GetTabularCellValue(object rowValue)
        {            
            if(rowValue == null || String.IsNullOrWhiteSpace(rowValue.ToString()))
            {
                // Double.MinValue marks a blank cell, so that exact value cannot be entered as
                // data.
                return Double.MinValue;
            }            
            return Convert.ToDouble(rowValue);            
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Given an excel file, attempt to load all cells to tabular characteristic model.
        /// Conditions: There is no empty row or column of entries.
        /// Every cell within the range of columns and rows should have an entry.
        /// The first row should contain time dial values
        /// Every row in the first column should contain tap value
        /// All rows except first contain number of time dial values equal to number in first row
        /// All columns include tap as the first entry.
        /// TAP           1     2    3
        /// 1             1.1   2.1  3.1
        /// 3             1.3   2.3  3.3
        /// 5             1.5   2.5  3.5
        /// On the sheet, allow for tap values 
        /// Time dial values will always have left bottom with empty cell.
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <param name="oCharacteristic"></param>
        /// <returns></returns>
        public static bool ImportExcelFile(string sFilePath, TableTimeCharacteristic oCharacteristic, out EError eError, out string sErrorMsg)
        {
            byte[] bytes = null;
            eError = EError.None;
            sErrorMsg = string.Empty;            
            // A nonempty message means the file cannot be opened. The model is then left
            // untouched.
            sErrorMsg = FileHelper.CanOpenFile(sFilePath);            
            if(!string.IsNullOrEmpty(sErrorMsg))
            {
                eError = EError.FileOpen;
                LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType).Info(sErrorMsg);
                return false;
            }
            using (FileStream fileStream = new FileStream(sFilePath, FileMode.Open))
            {
                try
                {
                    //Read the bytes from the file stream
                    int length = (int)fileStream.Length;
                    bytes = new byte[length];
                    // Reads the whole file into memory so the file handle closes before the
                    // workbook is parsed. A single Read call is not guaranteed to return every
                    // byte.
                    fileStream.Read(bytes, 0, length);
                }
                catch (Exception ex)
                {
                    eError = EError.FileRead;
                    LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType).Info(ex.Message + ex.StackTrace);
                    return false;
                }
            }
            //Instantiate engine object
            ExcelEngine excelEngine = new ExcelEngine();            
            //Open stream as Excel document
            IWorkbook workbook = excelEngine.Excel.Workbooks.Open(new MemoryStream(bytes), ExcelOpenType.Automatic);
            //Access first worksheet and export the used range with computed formula values
            IWorksheet worksheet = workbook.Worksheets[0];
            DataTable dtTable = worksheet.ExportDataTable(worksheet.UsedRange, ExcelExportDataTableOptions.ComputedFormulaValues);
            if(ValidateDataFormat(dtTable, ref sErrorMsg))
            {
                FillTabularModel(dtTable, oCharacteristic);
            } else
            {
                // On a format error the workbook and engine are not closed here, and sErrorMsg
                // holds the cell detail.
                eError = EError.ExcelFormat;
                return false;                
            }                 
            workbook.Close();
            excelEngine.Dispose();
            return true;
        }        
        #endregion
    }
}
