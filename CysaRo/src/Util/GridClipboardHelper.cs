/*
 * Moves grid contents between a Syncfusion GridControl and the Windows clipboard. Copying first
 * writes the cells into a temporary XlsIO workbook that puts its own formats on the clipboard,
 * then rebuilds the clipboard object with those formats plus a CSV stream from GridToCsv. Pasting
 * either turns clipboard spreadsheet data back into grid styles and puts them on the clipboard, or
 * parses CSV or tab-separated text into a string table aligned to a header row found in the grid.
 * The class holds no state, so each call reads the grid and clipboard afresh.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.XlsIO;
using Microsoft.VisualBasic.FileIO;
using System.Data;
using Syncfusion.GridExcelConverter;
using System.Collections.Generic;

namespace Obsaro.Util
{
  public class GridClipboardHelper
  {
    public static void ClipboardCopy(GridControl oGrid)
    {
      // Covers rows 1..RowCount and columns 1..ColCount, so the header row and column at index 0
      // are not copied.
      ClipboardCopy(oGrid, GridRangeInfo.Cells(1, 1, oGrid.RowCount, oGrid.ColCount));
    }

    public static void ClipboardCopy(GridControl oGrid, GridRangeInfo oRange)
    {
      // Must run first, because the workbook copy replaces the clipboard and the lines below read
      // those formats back.
      CopyStylesAsBiffToClipBoard(oGrid, oRange);

      // now we'll also set CSV Format in addition to the biff format
      IDataObject oData = Clipboard.GetDataObject();
      // A new object of the same runtime type receives every existing format and then the CSV
      // stream, so the spreadsheet formats and CSV are offered together once it is set on the
      // clipboard.
      IDataObject oDataNew = (IDataObject) Activator.CreateInstance(oData.GetType());

      string[] asFormats = oData.GetFormats();
      foreach (string sFormat in asFormats)
      {
        oDataNew.SetData(sFormat, oData.GetData(sFormat));
      }
      oDataNew.SetData(DataFormats.CommaSeparatedValue, true, GridToCsv(oGrid, oRange));
      Clipboard.SetDataObject(oDataNew);
    }

    public static void PasteRangeFromClipboardBiff(GridControl oGrid, int ixTop, int ixLeft)
    {
      IDataObject oData = Clipboard.GetDataObject();

      if (oData != null && oData.GetDataPresent("Biff", true))
      {
        ExcelEngine excelEngine = new ExcelEngine();
        IWorkbooks workbooks = excelEngine.Excel.Workbooks;
        // PasteWorkbook reads the clipboard into a new workbook; only its first sheet is used.
        workbooks.PasteWorkbook();

        IWorksheets sheets = workbooks[0].Worksheets;
        IWorksheet workSheet = sheets[0];

        IRange range = workSheet.UsedRange;
        IRange[] aRanges = range.Cells;
        StringBuilder oContents = new StringBuilder();

        int icCols = aRanges[0].Column;
        int icRows = aRanges[0].Row;

        // A used range of B3:D5 gives 5 - 3 + 1 = 3 rows and 4 - 2 + 1 = 3 columns.
        int ixRowsLast = range.LastRow - range.Row + 1;
        int ixColsLast = range.LastColumn - range.Column + 1;

        GridExcelConverterControl oConverter = new GridExcelConverterControl();

        GridModel oGridModelBuffer = new GridModel();
        oGridModelBuffer.ColCount = ixColsLast;
        oGridModelBuffer.RowCount = ixRowsLast;
        IRange rangeBuffer = workSheet.Range[1, 1, ixRowsLast, ixColsLast];
        // Moving the used block to A1 lets the sheet loop and the buffer model both start at row
        // 1, column 1.
        range.MoveTo(rangeBuffer);
        foreach (IRange cell in workSheet.Range[1, 1, ixRowsLast, ixColsLast].Cells)
        {
          oConverter.ConvertExcelRangeToGrid(cell, oGridModelBuffer);
        }

        // GridData is indexed from 0 while the buffer model is read from 1, hence the minus-one
        // shift below; cells without a stored style stay unset.
        GridData oGridDataClipBoard = new GridData();
        oGridDataClipBoard.InsertRows(1, ixRowsLast);
        oGridDataClipBoard.InsertCols(1, ixColsLast);

        // since GridData cannot retrieve the styles directly, we'll
        // have to copy them over
        for (int ixRow = 1; ixRow <= oGridModelBuffer.Data.RowCount; ixRow++)
        {
          for (int ixCol = 1; ixCol <= oGridModelBuffer.ColCount; ixCol++)
          {
            if (oGridModelBuffer.Data[(ixRow), (ixCol)] != null)
            {
              oGridDataClipBoard[(ixRow - 1), (ixCol - 1)] =
                (oGridModelBuffer.Data[(ixRow), (ixCol)] as ICloneable).Clone() as GridStyleInfoStore;
            }
          }
        }
        // The converted styles replace the pasted spreadsheet data on the clipboard.
        Clipboard.SetDataObject(new DataObject(oGridDataClipBoard), true /* Persist after exit */);
        excelEngine.ThrowNotSavedOnDestroy = false;

        excelEngine.Dispose();
      }
    }

    private static void CopyStylesAsBiffToClipBoard(GridControl oGrid, GridRangeInfo oRange)
    {
      GridExcelConverterControl converterControl = new GridExcelConverterControl();
      ExcelEngine excelEngine = CreateEngine();
      IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
      IWorksheet workSheet = workbook.Worksheets[0];

      oGrid.CurrentCell.MoveTo(-1, -1);
      GridRangeInfo oRangeExt = oRange.ExpandRange(1, 1, oGrid.RowCount, oGrid.ColCount);

      // Each grid cell goes to the sheet cell with the same row and column, so the sheet mirrors
      // grid coordinates instead of starting at A1.
      for (int ixRow = oRangeExt.Top; ixRow <= oRangeExt.Bottom; ixRow++)
      {
        for (int ixCol = oRangeExt.Left; ixCol <= oRangeExt.Right; ixCol++)
        {
          GridStyleInfo oStyle = oGrid[ixRow, ixCol];
          converterControl.GridCellToExcel(oGrid.Model, ixRow, ixCol,
            workSheet.Range[ixRow, ixCol]);
        }
      }

      // Exceptions from the clipboard copy are swallowed, and ClipboardCopy then goes on with
      // whatever the clipboard already holds.
      try
      {
        workbook.CopyToClipboard();
      }
      catch
      {
      }

      workbook.Close();
      excelEngine.Dispose();
    }

    /// <summary>
    /// Fills a one-sheet workbook with grid cells through the same converter as the clipboard copy,
    /// then closes it; the return value is true in every case.
    /// </summary>
    public static bool CopyStylesToExcel(GridControl oGrid, string sPath)
    {
      GridExcelConverterControl converterControl = new GridExcelConverterControl();
      ExcelEngine excelEngine = CreateEngine();
      IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
      IWorksheet workSheet = workbook.Worksheets[0];

      GridRangeInfo oRangeExt = GridRangeInfo.Table().ExpandRange(1, 1, oGrid.RowCount, oGrid.ColCount);

      for (int ixRow = oRangeExt.Top; ixRow < oRangeExt.Height; ixRow++)
      {
        for (int ixCol = oRangeExt.Left; ixCol < oRangeExt.Width; ixCol++)
        {
          GridStyleInfo oStyle = oGrid[ixRow, ixCol];
          converterControl.GridCellToExcel(oGrid.Model, ixRow, ixCol,
            workSheet.Range[ixRow, ixCol]);
        }
      }

      workbook.Close();
      excelEngine.Dispose();
      return true;
    }

    /// <summary>
    /// Writes every cell followed by a comma, each row ending in CRLF; empty cells give a bare
    /// comma, so cells "a" and "b,c" become a,"b,c", plus CRLF.
    /// </summary>
    public static MemoryStream GridToCsv(GridControl oGrid, GridRangeInfo oRange)
    {
      StringBuilder oMemStream = new StringBuilder();
      GridRangeInfo oRangeExt = oRange.ExpandRange(1, 1, oGrid.RowCount, oGrid.ColCount);
      for (int row = oRangeExt.Top; row <= oRangeExt.Bottom; row++)
      {
        for (int col = oRangeExt.Left; col <= oRangeExt.Right; col++)
        {
          if (oGrid[row, col].IsEmpty)
          {
            oMemStream.Append(',');
            continue;
          }
          String sText = oGrid[row, col].Text;
          // Only text containing a comma is quoted, and embedded quotes are doubled only then.
          if (sText.Contains(","))
          {
            oMemStream.Append('"');
            oMemStream.Append(sText.Replace("\"", "\"\""));
            oMemStream.Append('"');
          }
          else
          {
            oMemStream.Append(sText);
          }
          oMemStream.Append(',');
        }
        oMemStream.Append('\r');
        oMemStream.Append('\n');
      }

      // GetBytes adds no byte-order mark, matching the UTF-8 reader used when the CSV is read
      // back.
      return new MemoryStream(Encoding.UTF8.GetBytes(oMemStream.ToString()));
    }

    private static ExcelEngine CreateEngine()
    {
      // Lets the engine be disposed while its workbooks are unsaved without throwing.
      return new ExcelEngine() { ThrowNotSavedOnDestroy = false };
    }

    /// <summary>
    /// Checks CSV first, then plain text, then Biff8, and fills the counts from the first one
    /// present; false with both counts 0 when none is found.
    /// </summary>
    public static bool GetClipboardRowColCounts(out int icRows, out int icCols)
    {
      icRows = icCols = 0;

      IDataObject oDataObject = Clipboard.GetDataObject();

      if (oDataObject != null)
      {
        if (oDataObject.GetDataPresent(DataFormats.CommaSeparatedValue))
        {
          Stream oStream = (Stream)oDataObject.GetData(DataFormats.CommaSeparatedValue);
          StreamReader oReader = new StreamReader(oStream, new UTF8Encoding());
          TextFieldParser parser = new TextFieldParser(oReader);
          parser.TextFieldType = FieldType.Delimited;
          parser.Delimiters = new string[] { "," };
          parser.HasFieldsEnclosedInQuotes = true;

          while (!parser.EndOfData)
          {
            // Overwritten per record, so the column count is that of the last record.
            icCols = parser.ReadFields().Length;
            icRows++;
          }
          parser.Close();
          oReader.Close();
          oStream.Close();
          return true;
        }
        else if (oDataObject.GetDataPresent(DataFormats.Text))
        {
          // Text "a\tb\r\nc\td\r\n" is trimmed and split into two lines; the first, "a\tb\r",
          // splits on the tab into 2 columns.
          string[] aCols = oDataObject.GetData(DataFormats.Text).ToString().TrimEnd('\r', '\n').Split('\n');
          icRows = aCols.Length;
          icCols = aCols[0].Split('\t').Length;
          return true;
        }
        else if (oDataObject.GetDataPresent("Biff8", true))
        {
          using (ExcelEngine excelEngine = new ExcelEngine())
          {
            IWorkbooks workbooks = excelEngine.Excel.Workbooks;
            workbooks.PasteWorkbook();
            IWorksheet workSheet = workbooks[0].Worksheets[0];

            IRange oRange = workSheet.UsedRange;
            IRange[] aRanges = oRange.Cells;
            StringBuilder oContents = new StringBuilder();

            int icGridCols = aRanges[0].Column;
            int icGridRows = aRanges[0].Row;

            // Counts come from the used range extents, as in PasteRangeFromClipboardBiff.
            icRows = oRange.LastRow - oRange.Row + 1;
            icCols = oRange.LastColumn - oRange.Column + 1;

            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Parses the whole clipboard text, drops trailing blank rows, skips up to and including the
    /// first row matching the grid header, and keeps only columns between the leftmost and
    /// rightmost non-empty data cells; null when nothing usable remains.
    /// </summary>
    public static string[,] ParseAsRows(bool bIsCSV, object oClipboardText,
      GridControl oGrid, int iHeaderRow, int iHeaderColumn)
    {
      // get a buffered reader
      TextReader reader = bIsCSV ? 
        new StreamReader((MemoryStream) oClipboardText, new UTF8Encoding())
        : (TextReader) new StringReader((string) oClipboardText);
      TextFieldParser parser = new TextFieldParser(reader);
      parser.TextFieldType = FieldType.Delimited;
      parser.Delimiters = bIsCSV ? new string[] { "," } : new string[] { "\t" };
      parser.HasFieldsEnclosedInQuotes = true;

      // read the entire file into an in-memory table
      // Note that if the file is very large, this may not be the most efficient way and
      // might consider stream-processing the data instead.
      List<string[]> asRows = new List<string[]>();
      while (!parser.EndOfData)
      {
        asRows.Add(parser.ReadFields());
      }

      // Trim blank rows at the end
      int ixTotalRows = asRows.Count;
      // Counts down past blank rows at the end without removing them, so later loops just stop at
      // ixTotalRows.
      for (; ixTotalRows > 0 && IsBlankRow(asRows[ixTotalRows - 1]) ; ixTotalRows--) ;
      if (ixTotalRows == 0) {
        return null;
      }

      // Most spreadsheets have headers at the top
      // We'll search for the first row in which a match for the header row is found
      int iFirstRowWithData = 0;
      int iHeaderIndex = int.MaxValue;
      // Only the first iHeaderRow + 1 clipboard rows are searched; if none matches, data starts at
      // row 0 and iHeaderIndex stays int.MaxValue.
      for (int ixRow = 0; ixRow <= iHeaderRow && ixRow < ixTotalRows; ixRow++)
      {
        int iHeaderFoundAt = FindHeader(asRows[ixRow], oGrid, 
          iHeaderRow, iHeaderColumn);
        if (iHeaderFoundAt != int.MaxValue)
        {
          iFirstRowWithData = ixRow + 1;
          iHeaderIndex = iHeaderFoundAt;
          break;
        }
      }
      // We found the header, but in column -1, for example. The data wouldn't make much
      // sense then.
      if (iHeaderIndex < 0) {
        // A negative index arises when only a later part of the header matched, e.g. grid header
        // A,B,C against clipboard row B,C,x gives -1.
        return null;
      }

      // If we found nothing past the header, it's valid... but the string returned
      // is not very useful
      if (iFirstRowWithData == ixTotalRows)
      {
        return null;
      }

      // Find dimension of spreadsheet
      int ixLeftMost = int.MaxValue;
      int ixRightMost = 0;
      // ixRightMost is exclusive: a last non-empty field at index 3 sets it to 4.
      for (int ixRow = iFirstRowWithData; ixRow < ixTotalRows; ixRow++)
      {
        string[] asCols = asRows[ixRow];
        for (int ixCol = 0; ixCol < asCols.Length; ixCol++)
        {
          if (!string.IsNullOrEmpty(asCols[ixCol]))
          {
            if (ixCol >= ixRightMost)
            {
              ixRightMost = ixCol + 1;
            }
            if (ixCol < ixLeftMost)
            {
              ixLeftMost = ixCol;
            }
          }
        }
      }
      // A header found to the right of the leftmost data column moves the left bound to the header
      // start, dropping the data columns before it.
      if (iHeaderIndex != int.MaxValue && iHeaderIndex > ixLeftMost)
      {
        // One caveat is that the Header can start before the leftmost second-row
        // column. When pasting into grid, we want to adapt the col dimension accordingly.
        ixLeftMost = iHeaderIndex;
      }

      if (ixLeftMost == ixRightMost)
      {
        return null;
      }

      // Data rows shorter than ixRightMost leave null entries at their end.
      string[,] asTableRows = new string[ixTotalRows - iFirstRowWithData,
        ixRightMost - ixLeftMost];
      for (int ixRow = iFirstRowWithData; ixRow < ixTotalRows; ixRow++)
      {
        string[] asCols = asRows[ixRow];
        for (int ixCol = ixLeftMost; ixCol < asCols.Length && ixCol < ixRightMost; ixCol++)
        {
          asTableRows[ixRow - iFirstRowWithData, ixCol - ixLeftMost] = asCols[ixCol];
        }
      }

      return asTableRows;
    }

    private static bool IsBlankRow(string[] asCols)
    {
      // Zero fields, one empty field, or a single NUL character count as blank; any row with two
      // or more fields does not.
      if (asCols.Length == 0)
      {
        return true;
      }
      if (asCols.Length > 1)
      {
        return false;
      }
      // One entry that we're yet to confirm to be empty
      string sFirstCol = asCols[0];
      // Empty string
      if (string.IsNullOrEmpty(sFirstCol))
      {
        return true;
      }
      // Non-Empty string. Possible value: '\n'
      if(sFirstCol.Length > 1)
      {
        return false;
      }
      // One character only ==> First char is the answer
      return (sFirstCol[0] == '\0');
    }

    private static int FindHeader(string[] asCols, GridControl oGrid, 
      int iHeaderRow, int iHeaderColumn)
    {
      int cCols = asCols.Length;

      int iHeaderLength = 0;
      // Header length is the run of non-empty grid header cells from iHeaderColumn, ending at the
      // first empty one or before ColCount.
      for (int ixCol = iHeaderColumn; ixCol < oGrid.ColCount; ixCol++)
      {
        if (string.IsNullOrEmpty(oGrid[iHeaderRow, ixCol].Text))
        {
          break;
        }
        iHeaderLength++;
      }

      // look for the header progressively smaller chunks of it
      // this is to allow us to copy a smaller chunk of a table into the clipboard and
      // have the paste recognize it
      for (int ixHeader = 0; ixHeader < iHeaderLength; ixHeader++)
      {
        // Each pass drops one more leading header cell, so a clipboard row holding only B,C of
        // header A,B,C still matches on the second pass.
        int cItemsToCompare = iHeaderLength - ixHeader;
        for (int ixCol = 0; ixCol < cCols; ixCol++)
        {
          bool bMatch = true;
          // The comparison also stops at the end of the clipboard row, so a row whose last field
          // equals the first compared header cell counts as a match.
          for (int ixColCompare = 0;
            bMatch && (ixColCompare < cItemsToCompare) && ((ixCol + ixColCompare) < cCols);
            ixColCompare++)
          {
            if (asCols[ixCol + ixColCompare] != 
              oGrid[iHeaderRow, iHeaderColumn + ixHeader + ixColCompare].Text)
            {
              bMatch = false;
            }
          }
          if (bMatch)
          {
            // Returns the clipboard column where the full header would begin, which is below zero
            // when leading header cells were skipped.
            return ixCol - ixHeader;
          }
        }
      }
      // int.MaxValue marks no match, which ParseAsRows tests for.
      return int.MaxValue;
    }
  }
}
