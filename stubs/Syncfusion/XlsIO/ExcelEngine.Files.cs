// Stand-in for Syncfusion.XlsIO (Essential XlsIO), the members 027's spreadsheet step and 013's tabular
// characteristic import call: a workbook read from a stream, the file format a workbook is saved in (97-2003 .xls
// or 2010 .xlsx), a sheet saved as separated text (CSV), a sheet's range exported to a DataTable, and a cell's
// formula.
using System;
using System.Data;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Syncfusion.XlsIO
{
	public partial interface IApplication
	{
		IApplication Application { get; }
	}

	public partial interface IWorkbooks
	{
		IWorkbook Open(Stream oStream, ExcelOpenType eOpenType);
	}

	public partial interface IWorkbook
	{
		/// <summary>The file format SaveAs writes.</summary>
		ExcelVersion Version { get; set; }
	}

	public partial interface IWorksheet
	{
		void SaveAs(string sFileName, string sSeparator, Encoding oEncoding);
		DataTable ExportDataTable(IRange oRange, ExcelExportDataTableOptions eOptions);
	}

	public partial interface IRange
	{
		/// <summary>The cell's formula with its leading '=', or the empty string when it holds none.</summary>
		string Formula { get; set; }
	}

	public partial class ExcelEngine
	{
		private partial class Application
		{
			IApplication IApplication.Application { get { return this; } }
		}

		private partial class Workbooks
		{
			/// <summary>Reads an .xls or .xlsx workbook from the stream; other content is read as tab-separated text.</summary>
			public IWorkbook Open(Stream oStream, ExcelOpenType eOpenType)
			{
				MemoryStream oCopy = new MemoryStream();
				oStream.CopyTo(oCopy);
				Workbook oBook;
				try
				{
					oCopy.Position = 0;
					oBook = new Workbook(WorkbookFactory.Create(oCopy), null);
				}
				catch(Exception)
				{
					oBook = new Workbook(new HSSFWorkbook(), null);
					oBook.m_oBook.CreateSheet("Sheet1");
					oBook.Sheet.SetText(Encoding.UTF8.GetString(oCopy.ToArray()), '\t');
				}
				m_cBooks.Add(oBook);
				return oBook;
			}
		}

		private partial class Workbook
		{
			/// <summary>
			/// Setting another format moves the sheets' cell values (not their styles) into a workbook of that format.
			/// </summary>
			public ExcelVersion Version
			{
				get { return m_oBook is HSSFWorkbook ? ExcelVersion.Excel97to2003 : ExcelVersion.Excel2010; }
				set
				{
					if(value == Version)
						return;
					NPOI.SS.UserModel.IWorkbook oNew = value == ExcelVersion.Excel97to2003
						? (NPOI.SS.UserModel.IWorkbook) new HSSFWorkbook() : new XSSFWorkbook();
					for(int i = 0; i < m_oBook.NumberOfSheets; i++)
					{
						ISheet oFrom = m_oBook.GetSheetAt(i);
						ISheet oTo = oNew.CreateSheet(oFrom.SheetName);
						System.Collections.IEnumerator e = oFrom.GetRowEnumerator();
						while(e.MoveNext())
						{
							IRow oRow = (IRow) e.Current;
							IRow oNewRow = oTo.CreateRow(oRow.RowNum);
							foreach(ICell oCell in oRow.Cells)
							{
								ICell oNewCell = oNewRow.CreateCell(oCell.ColumnIndex);
								switch(oCell.CellType)
								{
									case CellType.Formula: oNewCell.SetCellFormula(oCell.CellFormula); break;
									case CellType.Numeric: oNewCell.SetCellValue(oCell.NumericCellValue); break;
									case CellType.Boolean: oNewCell.SetCellValue(oCell.BooleanCellValue); break;
									case CellType.String: oNewCell.SetCellValue(oCell.StringCellValue); break;
								}
							}
						}
					}
					m_oBook = oNew;
					m_oEvaluator = oNew.GetCreationHelper().CreateFormulaEvaluator();
				}
			}
		}

		private partial class Worksheet
		{
			/// <summary>Writes the used range as lines of values (as shown) between separators; a value holding the separator, a quote or a line break is quoted.</summary>
			public void SaveAs(string sFileName, string sSeparator, Encoding oEncoding)
			{
				IRange r = UsedRange;
				StringBuilder sb = new StringBuilder();
				for(int ixRow = r.Row; ixRow <= r.LastRow; ixRow++)
				{
					for(int ixCol = r.Column; ixCol <= r.LastColumn; ixCol++)
					{
						string sValue = GetCellText(ixRow, ixCol);
						if(sValue.Contains(sSeparator) || sValue.Contains("\"") || sValue.Contains("\n"))
							sValue = "\"" + sValue.Replace("\"", "\"\"") + "\"";
						sb.Append(sValue);
						if(ixCol < r.LastColumn)
							sb.Append(sSeparator);
					}
					sb.Append("\r\n");
				}
				File.WriteAllText(sFileName, sb.ToString(), oEncoding);
			}

			/// <summary>
			/// One table row per row of the range, columns Column1, Column2...; a number cell gives a double, a
			/// formula its computed value (with ComputedFormulaValues, else its formula text), text a string,
			/// an empty cell DBNull.
			/// </summary>
			public DataTable ExportDataTable(IRange oRange, ExcelExportDataTableOptions eOptions)
			{
				DataTable dt = new DataTable(Name);
				for(int ixCol = oRange.Column; ixCol <= oRange.LastColumn; ixCol++)
					dt.Columns.Add("Column" + (ixCol - oRange.Column + 1), typeof(object));
				for(int ixRow = oRange.Row; ixRow <= oRange.LastRow; ixRow++)
				{
					DataRow oRow = dt.NewRow();
					for(int ixCol = oRange.Column; ixCol <= oRange.LastColumn; ixCol++)
					{
						ICell oCell = GetCell(ixRow, ixCol, false);
						object oValue = DBNull.Value;
						if(oCell != null)
						{
							CellType eType = oCell.CellType;
							if(eType == CellType.Formula && (eOptions & ExcelExportDataTableOptions.ComputedFormulaValues) == 0)
								oValue = "=" + oCell.CellFormula;
							else
							{
								if(eType == CellType.Formula)
									eType = m_oBook.m_oEvaluator.EvaluateFormulaCell(oCell);
								if(eType == CellType.Numeric)
									oValue = oCell.NumericCellValue;
								else if(eType != CellType.Blank)
								{
									string sText = GetCellText(ixRow, ixCol);
									if(sText.Length > 0)
										oValue = sText;
								}
							}
						}
						oRow[ixCol - oRange.Column] = oValue;
					}
					dt.Rows.Add(oRow);
				}
				return dt;
			}

			/// <summary>Fills the sheet from separated text; with ',' a value may be quoted ("a,b", "" for a quote).</summary>
			internal void SetText(string sText, char cSeparator)
			{
				if(cSeparator == '\t')
				{
					SetText(sText);
					return;
				}
				string[] asLines = sText.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
				for(int i = 0; i < asLines.Length; i++)
				{
					int j = 0;
					StringBuilder sb = new StringBuilder();
					bool bQuoted = false;
					string sLine = asLines[i];
					for(int ix = 0; ix <= sLine.Length; ix++)
					{
						char c = ix < sLine.Length ? sLine[ix] : cSeparator;
						if(bQuoted)
						{
							if(c == '"' && ix + 1 < sLine.Length && sLine[ix + 1] == '"')
							{
								sb.Append('"');
								ix++;
							}
							else if(c == '"')
								bQuoted = false;
							else
								sb.Append(c);
						}
						else if(c == '"')
							bQuoted = true;
						else if(c == cSeparator)
						{
							GetCell(i + 1, ++j, true).SetCellValue(sb.ToString());
							sb.Clear();
						}
						else
							sb.Append(c);
					}
				}
			}
		}

		private partial class Range
		{
			public string Formula
			{
				get
				{
					ICell oCell = m_oSheet.GetCell(m_iRow, m_iCol, false);
					return oCell != null && oCell.CellType == CellType.Formula ? "=" + oCell.CellFormula : string.Empty;
				}
				set
				{
					foreach(ICell oCell in CellsOf(true))
						oCell.SetCellFormula(value.TrimStart('='));
					m_oSheet.m_oBook.m_oEvaluator.ClearAllCachedResultValues();
				}
			}
		}
	}
}
