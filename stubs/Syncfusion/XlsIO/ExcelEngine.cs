// Stand-in for Syncfusion.XlsIO (Essential XlsIO): a workbook held by NPOI. Open reads an .xls/.xlsx file (cells,
// styles, formulas; formulas are evaluated when a cell's text is read) or a tab-separated text file; Save and SaveAs
// write the workbook back as .xls (or .xlsx when it was read from one). Copying a workbook to the clipboard puts its
// used range there as tab-separated text (also under the "Biff8" format name, which PasteWorkbook reads back).
// Rows and columns count from 1, as in XlsIO.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using IFont_ = NPOI.SS.UserModel.IFont;

namespace Syncfusion.XlsIO
{
	public interface IFont
	{
		bool Bold { get; set; }
	}

	public interface IStyle
	{
		IFont Font { get; }
	}

	public partial interface IRange
	{
		int Row { get; }
		int Column { get; }
		int LastRow { get; }
		int LastColumn { get; }
		string Text { get; set; }
		string Value { get; set; }
		string DisplayText { get; }
		double Number { get; set; }
		DateTime DateTime { get; set; }
		string NumberFormat { get; set; }
		IStyle CellStyle { get; }
		/// <summary>True when the cell holds a number; Number is then its value (NaN otherwise).</summary>
		bool HasNumber { get; }
		/// <summary>True when the cell holds text that is not a number.</summary>
		bool HasString { get; }
		IRange[] Cells { get; }
		IRange this[int iRow, int iColumn] { get; }
		IRange this[int iRow, int iColumn, int iLastRow, int iLastColumn] { get; }
		/// <summary>The cell or range at an A1-style address ("B4", "A1:C3") of the sheet.</summary>
		IRange this[string sAddress] { get; }
		void MoveTo(IRange oDestination);
		void CopyTo(IRange oDestination);
	}

	public partial interface IWorksheet
	{
		string Name { get; set; }
		string CodeName { get; }
		IRange UsedRange { get; }
		IRange Range { get; }
		IRange this[int iRow, int iColumn] { get; }
		IRange[] Rows { get; }
		IRange[] Columns { get; }
	}

	public interface IWorksheets
	{
		int Count { get; }
		IWorksheet this[int ix] { get; }
	}

	public partial interface IWorkbook
	{
		IWorksheets Worksheets { get; }
		void CopyToClipboard();
		void Save();
		void SaveAs(string sFileName);
		void Close();
	}

	public partial interface IWorkbooks
	{
		int Count { get; }
		IWorkbook this[int ix] { get; }
		IWorkbook Create(int icSheets);
		IWorkbook Open(string sFileName);
		IWorkbook Open(string sFileName, ExcelOpenType eOpenType);
		IWorkbook PasteWorkbook();
	}

	public partial interface IApplication
	{
		IWorkbooks Workbooks { get; }
	}

	public partial class ExcelEngine : IDisposable
	{
		private readonly Application m_oApplication = new Application();

		public IApplication Excel { get { return m_oApplication; } }
		/// <summary>
		/// Only kept in this stub: nothing reads it, so no exception is ever thrown for an unsaved
		/// workbook. In XlsIO, setting it to true makes the engine throw when a workbook that was
		/// not saved is destroyed.
		/// </summary>
		public bool ThrowNotSavedOnDestroy { get; set; }

		/// <summary>
		/// Does nothing in this stub, and every opened or created workbook stays in the Workbooks
		/// list. In XlsIO, disposing the engine releases its application and the workbooks it
		/// holds.
		/// </summary>
		public void Dispose()
		{
		}

		private partial class Application : IApplication
		{
			private readonly Workbooks m_cBooks = new Workbooks();
			public IWorkbooks Workbooks { get { return m_cBooks; } }
		}

		private partial class Workbooks : IWorkbooks
		{
			private readonly List<Workbook> m_cBooks = new List<Workbook>();

			public int Count { get { return m_cBooks.Count; } }
			public IWorkbook this[int ix] { get { return m_cBooks[ix]; } }

			public IWorkbook Create(int icSheets)
			{
				Workbook oBook = new Workbook(new HSSFWorkbook(), null);
				for(int i = 0; i < Math.Max(1, icSheets); i++)
					oBook.m_oBook.CreateSheet("Sheet" + (i + 1));
				m_cBooks.Add(oBook);
				return oBook;
			}

			/// <summary>Reads a workbook; the file's kind is told by its extension whatever the open type.</summary>
			public IWorkbook Open(string sFileName, ExcelOpenType eOpenType)
			{
				// The open type is ignored in this stub, so the file's extension alone decides how
				// it is read. In XlsIO the open type chooses the reader, so ExcelOpenType.CSV
				// reads a file as separated text whatever its name.
				return Open(sFileName);
			}

			/// <summary>Reads a workbook from an Excel file (.xls, .xlsx) or a tab-separated text file.</summary>
			public IWorkbook Open(string sFileName)
			{
				string sExt = Path.GetExtension(sFileName).ToLowerInvariant();
				Workbook oBook;
				if(sExt == ".xls" || sExt == ".xlsx" || sExt == ".xlsm")
				{
					using(FileStream oStream = File.Open(sFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
						oBook = new Workbook(WorkbookFactory.Create(oStream), sFileName);
				}
				else
				{
					oBook = new Workbook(new HSSFWorkbook(), sFileName);
					oBook.m_oBook.CreateSheet("Sheet1");
					oBook.Sheet.SetText(File.ReadAllText(sFileName), sExt == ".csv" ? ',' : '\t');
				}
				m_cBooks.Add(oBook);
				return oBook;
			}

			/// <summary>Makes a workbook of the clipboard's tab-separated text.</summary>
			public IWorkbook PasteWorkbook()
			{
				Workbook oBook = (Workbook) Create(1);
				IDataObject oData = Clipboard.GetDataObject();
				string sText = null;
				if(oData != null && oData.GetDataPresent(Workbook.CLIP_FORMAT))
					sText = oData.GetData(Workbook.CLIP_FORMAT) as string;
				if(sText == null && oData != null && oData.GetDataPresent(DataFormats.Text))
					sText = oData.GetData(DataFormats.Text) as string;
				if(sText != null)
					oBook.Sheet.SetText(sText);
				return oBook;
			}
		}

		private partial class Workbook : IWorkbook
		{
			internal const string CLIP_FORMAT = "Biff8";
			internal NPOI.SS.UserModel.IWorkbook m_oBook;
			internal IFormulaEvaluator m_oEvaluator;
			private string m_sFileName;

			public Workbook(NPOI.SS.UserModel.IWorkbook oBook, string sFileName)
			{
				m_oBook = oBook;
				m_sFileName = sFileName;
				m_oEvaluator = oBook.GetCreationHelper().CreateFormulaEvaluator();
			}

			internal Worksheet Sheet { get { return new Worksheet(this, m_oBook.GetSheetAt(0)); } }
			public IWorksheets Worksheets { get { return new Worksheets(this); } }

			public void CopyToClipboard()
			{
				string sText = Sheet.GetText();
				DataObject oData = new DataObject();
				oData.SetData(DataFormats.Text, sText);
				oData.SetData(CLIP_FORMAT, sText);
				Clipboard.SetDataObject(oData, true);
			}

			public void Save()
			{
				if(string.IsNullOrEmpty(m_sFileName))
					throw new InvalidOperationException("The workbook has no file name: use SaveAs.");
				SaveAs(m_sFileName);
			}

			/// <summary>Writes the workbook (with its formulas' results) to the file.</summary>
			public void SaveAs(string sFileName)
			{
				m_oEvaluator.ClearAllCachedResultValues();
				if(m_oBook is HSSFWorkbook)
					HSSFFormulaEvaluator.EvaluateAllFormulaCells(m_oBook);
				else
					XSSFFormulaEvaluator.EvaluateAllFormulaCells(m_oBook);
				using(MemoryStream oBuffer = new MemoryStream())
				{
					m_oBook.Write(oBuffer, true);
					File.WriteAllBytes(sFileName, oBuffer.ToArray());
				}
				m_sFileName = sFileName;
			}

			/// <summary>
			/// Does nothing in this stub, so the workbook stays in the engine's Workbooks list and
			/// Count still includes it. In XlsIO, Close closes the workbook and releases it.
			/// </summary>
			public void Close()
			{
			}
		}

		private class Worksheets : IWorksheets
		{
			private readonly Workbook m_oBook;

			public Worksheets(Workbook oBook)
			{
				m_oBook = oBook;
			}

			public int Count { get { return m_oBook.m_oBook.NumberOfSheets; } }
			public IWorksheet this[int ix] { get { return new Worksheet(m_oBook, m_oBook.m_oBook.GetSheetAt(ix)); } }
		}

		private partial class Worksheet : IWorksheet
		{
			private const short SID_CODENAME = 0x1BA;
			internal readonly Workbook m_oBook;
			internal readonly ISheet m_oSheet;

			public Worksheet(Workbook oBook, ISheet oSheet)
			{
				m_oBook = oBook;
				m_oSheet = oSheet;
			}

			public string Name
			{
				get { return m_oSheet.SheetName; }
				set { m_oBook.m_oBook.SetSheetName(m_oBook.m_oBook.GetSheetIndex(m_oSheet), value); }
			}

			/// <summary>The sheet's code name (its CODENAME record in an .xls, codeName in an .xlsx); the name when it has none.</summary>
			public string CodeName
			{
				get
				{
					HSSFSheet oHssf = m_oSheet as HSSFSheet;
					if(oHssf != null)
					{
						foreach(RecordBase r in oHssf.Sheet.Records)
						{
							UnknownRecord u = r as UnknownRecord;
							if(u == null || u.Sid != SID_CODENAME)
								continue;
							byte[] ab = u.Serialize();
							int icChars = ab[4] | (ab[5] << 8);
							bool bWide = (ab[6] & 1) != 0;
							return bWide ? Encoding.Unicode.GetString(ab, 7, icChars * 2) : Encoding.GetEncoding(28591).GetString(ab, 7, icChars);
						}
					}
					XSSFSheet oXssf = m_oSheet as XSSFSheet;
					if(oXssf != null && oXssf.GetCTWorksheet().sheetPr != null && !string.IsNullOrEmpty(oXssf.GetCTWorksheet().sheetPr.codeName))
						return oXssf.GetCTWorksheet().sheetPr.codeName;
					return m_oSheet.SheetName;
				}
			}

			public IRange Range { get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); } }

			public IRange this[int iRow, int iColumn] { get { return new Range(this, iRow, iColumn, iRow, iColumn); } }

			/// <summary>One range per row of the used range.</summary>
			public IRange[] Rows
			{
				get
				{
					IRange r = UsedRange;
					List<IRange> c = new List<IRange>();
					for(int ixRow = r.Row; ixRow <= r.LastRow; ixRow++)
						c.Add(new Range(this, ixRow, r.Column, ixRow, r.LastColumn));
					return c.ToArray();
				}
			}

			/// <summary>One range per column of the used range.</summary>
			public IRange[] Columns
			{
				get
				{
					IRange r = UsedRange;
					List<IRange> c = new List<IRange>();
					for(int ixCol = r.Column; ixCol <= r.LastColumn; ixCol++)
						c.Add(new Range(this, r.Row, ixCol, r.LastRow, ixCol));
					return c.ToArray();
				}
			}

			/// <summary>The rectangle around the cells that hold something.</summary>
			public IRange UsedRange
			{
				get
				{
					int iTop = int.MaxValue, iLeft = int.MaxValue, iBottom = 0, iRight = 0;
					foreach(IRow oRow in EnumRows())
						foreach(ICell oCell in oRow.Cells)
						{
							if(oCell.CellType == CellType.Blank || (oCell.CellType == CellType.String && string.IsNullOrEmpty(oCell.StringCellValue)))
								continue;
							iTop = Math.Min(iTop, oRow.RowNum + 1);
							iBottom = Math.Max(iBottom, oRow.RowNum + 1);
							iLeft = Math.Min(iLeft, oCell.ColumnIndex + 1);
							iRight = Math.Max(iRight, oCell.ColumnIndex + 1);
						}
					return iBottom == 0 ? new Range(this, 1, 1, 1, 1) : new Range(this, iTop, iLeft, iBottom, iRight);
				}
			}

			private IEnumerable<IRow> EnumRows()
			{
				System.Collections.IEnumerator e = m_oSheet.GetRowEnumerator();
				while(e.MoveNext())
					yield return (IRow) e.Current;
			}

			internal ICell GetCell(int iRow, int iCol, bool bCreate)
			{
				IRow oRow = m_oSheet.GetRow(iRow - 1);
				if(oRow == null)
				{
					if(!bCreate)
						return null;
					oRow = m_oSheet.CreateRow(iRow - 1);
				}
				ICell oCell = oRow.GetCell(iCol - 1);
				if(oCell == null && bCreate)
					oCell = oRow.CreateCell(iCol - 1);
				return oCell;
			}

			internal string GetCellText(int iRow, int iCol)
			{
				ICell oCell = GetCell(iRow, iCol, false);
				if(oCell == null)
					return string.Empty;
				return new DataFormatter(CultureInfo.CurrentCulture).FormatCellValue(oCell, m_oBook.m_oEvaluator);
			}

			internal string GetText()
			{
				IRange r = UsedRange;
				StringBuilder sb = new StringBuilder();
				for(int ixRow = r.Row; ixRow <= r.LastRow; ixRow++)
				{
					for(int ixCol = r.Column; ixCol <= r.LastColumn; ixCol++)
					{
						sb.Append(GetCellText(ixRow, ixCol));
						if(ixCol < r.LastColumn)
							sb.Append('\t');
					}
					sb.Append("\r\n");
				}
				return sb.ToString();
			}

			internal void SetText(string sText)
			{
				string[] asLines = sText.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
				for(int i = 0; i < asLines.Length; i++)
				{
					string[] asCells = asLines[i].Split('\t');
					for(int j = 0; j < asCells.Length; j++)
						GetCell(i + 1, j + 1, true).SetCellValue(asCells[j]);
				}
			}
		}

		private class Font : IFont
		{
			private readonly Range m_oRange;

			public Font(Range oRange)
			{
				m_oRange = oRange;
			}

			public bool Bold
			{
				get
				{
					ICell oCell = m_oRange.Sheet.GetCell(m_oRange.Row, m_oRange.Column, false);
					return oCell != null && oCell.CellStyle.GetFont(m_oRange.Sheet.m_oBook.m_oBook).IsBold;
				}
				set
				{
					NPOI.SS.UserModel.IWorkbook oBook = m_oRange.Sheet.m_oBook.m_oBook;
					foreach(ICell oCell in m_oRange.CellsOf(true))
					{
						IFont_ oOld = oCell.CellStyle.GetFont(oBook);
						if(oOld.IsBold == value)
							continue;
						IFont_ oFont = oBook.FindFont(value, oOld.Color, (short) oOld.FontHeight, oOld.FontName, oOld.IsItalic, oOld.IsStrikeout, oOld.TypeOffset, oOld.Underline);
						if(oFont == null)
						{
							oFont = oBook.CreateFont();
							oFont.CloneStyleFrom(oOld);
							oFont.IsBold = value;
						}
						ICellStyle oStyle = oBook.CreateCellStyle();
						oStyle.CloneStyleFrom(oCell.CellStyle);
						oStyle.SetFont(oFont);
						oCell.CellStyle = oStyle;
					}
				}
			}
		}

		private class Style : IStyle
		{
			private readonly Font m_oFont;

			public Style(Range oRange)
			{
				m_oFont = new Font(oRange);
			}

			public IFont Font { get { return m_oFont; } }
		}

		private partial class Range : IRange
		{
			private readonly Worksheet m_oSheet;
			private readonly int m_iRow, m_iCol, m_iLastRow, m_iLastCol;

			public Range(Worksheet oSheet, int iRow, int iCol, int iLastRow, int iLastCol)
			{
				m_oSheet = oSheet;
				m_iRow = iRow;
				m_iCol = iCol;
				m_iLastRow = iLastRow;
				m_iLastCol = iLastCol;
			}

			internal Worksheet Sheet { get { return m_oSheet; } }
			public int Row { get { return m_iRow; } }
			public int Column { get { return m_iCol; } }
			public int LastRow { get { return m_iLastRow; } }
			public int LastColumn { get { return m_iLastCol; } }

			internal IEnumerable<ICell> CellsOf(bool bCreate)
			{
				for(int r = m_iRow; r <= m_iLastRow; r++)
					for(int c = m_iCol; c <= m_iLastCol; c++)
					{
						ICell oCell = m_oSheet.GetCell(r, c, bCreate);
						if(oCell != null)
							yield return oCell;
					}
			}

			/// <summary>The text the cell shows (a formula's result, a number in its format).</summary>
			public string Text
			{
				get { return m_oSheet.GetCellText(m_iRow, m_iCol); }
				set
				{
					foreach(ICell oCell in CellsOf(true))
						oCell.SetCellValue(value);
				}
			}

			public string Value { get { return Text; } set { Text = value; } }

			public string DisplayText { get { return Text; } }

			public bool HasNumber { get { return !double.IsNaN(Number); } }

			public double Number
			{
				get
				{
					ICell oCell = m_oSheet.GetCell(m_iRow, m_iCol, false);
					if(oCell == null)
						return double.NaN;
					CellType eType = oCell.CellType == CellType.Formula ? m_oSheet.m_oBook.m_oEvaluator.EvaluateFormulaCell(oCell) : oCell.CellType;
					return eType == CellType.Numeric ? oCell.NumericCellValue : double.NaN;
				}
				set
				{
					foreach(ICell oCell in CellsOf(true))
						oCell.SetCellValue(value);
				}
			}

			public DateTime DateTime
			{
				get
				{
					double d = Number;
					return double.IsNaN(d) ? DateTime.MinValue : DateUtil.GetJavaDate(d);
				}
				set
				{
					foreach(ICell oCell in CellsOf(true))
						oCell.SetCellValue(value);
				}
			}

			public string NumberFormat
			{
				get
				{
					ICell oCell = m_oSheet.GetCell(m_iRow, m_iCol, false);
					return oCell == null ? "General" : oCell.CellStyle.GetDataFormatString();
				}
				set
				{
					NPOI.SS.UserModel.IWorkbook oBook = m_oSheet.m_oBook.m_oBook;
					short iFormat = oBook.CreateDataFormat().GetFormat(string.IsNullOrEmpty(value) ? "General" : value);
					foreach(ICell oCell in CellsOf(true))
					{
						if(oCell.CellStyle.DataFormat == iFormat)
							continue;
						ICellStyle oStyle = oBook.CreateCellStyle();
						oStyle.CloneStyleFrom(oCell.CellStyle);
						oStyle.DataFormat = iFormat;
						oCell.CellStyle = oStyle;
					}
				}
			}

			public IStyle CellStyle { get { return new Style(this); } }

			public bool HasString { get { return Text.Length > 0 && !HasNumber; } }

			public IRange[] Cells
			{
				get
				{
					List<IRange> c = new List<IRange>();
					for(int r = m_iRow; r <= m_iLastRow; r++)
						for(int col = m_iCol; col <= m_iLastCol; col++)
							c.Add(new Range(m_oSheet, r, col, r, col));
					return c.ToArray();
				}
			}

			public IRange this[int iRow, int iColumn] { get { return new Range(m_oSheet, iRow, iColumn, iRow, iColumn); } }
			public IRange this[int iRow, int iColumn, int iLastRow, int iLastColumn] { get { return new Range(m_oSheet, iRow, iColumn, iLastRow, iLastColumn); } }

			public IRange this[string sAddress]
			{
				get
				{
					string[] asParts = sAddress.Split(':');
					int iRow, iCol, iLastRow, iLastCol;
					ParseCell(asParts[0], out iRow, out iCol);
					if(asParts.Length > 1)
						ParseCell(asParts[1], out iLastRow, out iLastCol);
					else
					{
						iLastRow = iRow;
						iLastCol = iCol;
					}
					return new Range(m_oSheet, iRow, iCol, iLastRow, iLastCol);
				}
			}

			// "AB12" -> row 12, column 28 (both from 1).
			private static void ParseCell(string sCell, out int iRow, out int iCol)
			{
				string s = sCell.Trim().Replace("$", "").ToUpperInvariant();
				int ix = 0;
				iCol = 0;
				while(ix < s.Length && char.IsLetter(s[ix]))
					iCol = iCol * 26 + (s[ix++] - 'A' + 1);
				iRow = int.Parse(s.Substring(ix), CultureInfo.InvariantCulture);
			}

			/// <summary>Moves the range's cells (values, formulas, styles) so that its top left cell lands on the destination's.</summary>
			public void MoveTo(IRange oDestination)
			{
				Copy(oDestination, true);
			}

			/// <summary>Copies the range's cells (values, formulas, styles) so that its top left cell lands on the destination's.</summary>
			public void CopyTo(IRange oDestination)
			{
				Copy(oDestination, false);
			}

			private void Copy(IRange oDestination, bool bMove)
			{
				Range oDest = (Range) oDestination;
				List<KeyValuePair<ICell, int[]>> cSources = new List<KeyValuePair<ICell, int[]>>();
				for(int r = m_iRow; r <= m_iLastRow; r++)
					for(int c = m_iCol; c <= m_iLastCol; c++)
					{
						ICell oCell = m_oSheet.GetCell(r, c, false);
						if(oCell != null)
							cSources.Add(new KeyValuePair<ICell, int[]>(oCell, new[] { r - m_iRow + oDest.Row, c - m_iCol + oDest.Column }));
					}
				// read every source before writing, since the two blocks may overlap
				List<object[]> cValues = new List<object[]>();
				foreach(KeyValuePair<ICell, int[]> kv in cSources)
				{
					ICell s = kv.Key;
					object oValue;
					switch(s.CellType)
					{
						case CellType.Formula: oValue = new FormulaText(s.CellFormula); break;
						case CellType.Numeric: oValue = s.NumericCellValue; break;
						case CellType.Boolean: oValue = s.BooleanCellValue; break;
						case CellType.String: oValue = s.StringCellValue; break;
						default: oValue = null; break;
					}
					cValues.Add(new object[] { oValue, s.CellStyle, kv.Value });
				}
				if(bMove)
					foreach(KeyValuePair<ICell, int[]> kv in cSources)
						kv.Key.Row.RemoveCell(kv.Key);
				foreach(object[] a in cValues)
				{
					int[] aiTo = (int[]) a[2];
					ICell d = oDest.m_oSheet.GetCell(aiTo[0], aiTo[1], true);
					d.CellStyle = (ICellStyle) a[1];
					if(a[0] is FormulaText)
						d.SetCellFormula(((FormulaText) a[0]).m_sFormula);
					else if(a[0] is double)
						d.SetCellValue((double) a[0]);
					else if(a[0] is bool)
						d.SetCellValue((bool) a[0]);
					else if(a[0] is string)
						d.SetCellValue((string) a[0]);
					else
						d.SetBlank();
				}
				m_oSheet.m_oBook.m_oEvaluator.ClearAllCachedResultValues();
			}

			private class FormulaText
			{
				public readonly string m_sFormula;
				public FormulaText(string sFormula) { m_sFormula = sFormula; }
			}
		}
	}
}
