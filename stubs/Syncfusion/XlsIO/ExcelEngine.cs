// Stand-in for Syncfusion.XlsIO (Essential XlsIO): an in-memory workbook of text cells. Copying a workbook to the
// clipboard puts its used range there as tab-separated text (also under the "Biff8" format name, which PasteWorkbook
// reads back); the stand-in writes no Excel file format. Open reads the cells' text of an .xls/.xlsx file through
// ExcelDataReader, or of a tab-separated text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ExcelDataReader;
using System.Windows.Forms;

namespace Syncfusion.XlsIO
{
	public interface IRange
	{
		int Row { get; }
		int Column { get; }
		int LastRow { get; }
		int LastColumn { get; }
		string Text { get; set; }
		string Value { get; set; }
		string DisplayText { get; }
		/// <summary>True when the cell holds a number; Number is then its value (NaN otherwise).</summary>
		bool HasNumber { get; }
		double Number { get; }
		/// <summary>True when the cell holds text that is not a number.</summary>
		bool HasString { get; }
		IRange[] Cells { get; }
		IRange this[int iRow, int iColumn] { get; }
		IRange this[int iRow, int iColumn, int iLastRow, int iLastColumn] { get; }
		void MoveTo(IRange oDestination);
	}

	public interface IWorksheet
	{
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

	public interface IWorkbook
	{
		IWorksheets Worksheets { get; }
		void CopyToClipboard();
		void Close();
	}

	public interface IWorkbooks
	{
		int Count { get; }
		IWorkbook this[int ix] { get; }
		IWorkbook Create(int icSheets);
		IWorkbook Open(string sFileName);
		IWorkbook PasteWorkbook();
	}

	public interface IApplication
	{
		IWorkbooks Workbooks { get; }
	}

	public class ExcelEngine : IDisposable
	{
		private readonly Application m_oApplication = new Application();

		public IApplication Excel { get { return m_oApplication; } }
		public bool ThrowNotSavedOnDestroy { get; set; }

		public void Dispose()
		{
		}

		private class Application : IApplication
		{
			private readonly Workbooks m_cBooks = new Workbooks();
			public IWorkbooks Workbooks { get { return m_cBooks; } }
		}

		private class Workbooks : IWorkbooks
		{
			private readonly List<Workbook> m_cBooks = new List<Workbook>();

			public int Count { get { return m_cBooks.Count; } }
			public IWorkbook this[int ix] { get { return m_cBooks[ix]; } }

			public IWorkbook Create(int icSheets)
			{
				Workbook oBook = new Workbook(Math.Max(1, icSheets));
				m_cBooks.Add(oBook);
				return oBook;
			}

			/// <summary>Reads a workbook's cell texts from an Excel file (.xls, .xlsx) or a tab-separated text file.</summary>
			public IWorkbook Open(string sFileName)
			{
				string sExt = Path.GetExtension(sFileName).ToLowerInvariant();
				Workbook oBook;
				if(sExt == ".xls" || sExt == ".xlsx" || sExt == ".xlsm")
				{
					List<Worksheet> cSheets = new List<Worksheet>();
					using(FileStream oStream = File.Open(sFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					using(IExcelDataReader oReader = ExcelReaderFactory.CreateReader(oStream))
					{
						do
						{
							Worksheet oSheet = new Worksheet();
							int ixRow = 0;
							while(oReader.Read())
							{
								ixRow++;
								for(int ixCol = 0; ixCol < oReader.FieldCount; ixCol++)
								{
									object o = oReader.GetValue(ixCol);
									if(o != null)
										oSheet.m_cCells[Worksheet.Key(ixRow, ixCol + 1)] = Convert.ToString(o, System.Globalization.CultureInfo.CurrentCulture);
								}
							}
							cSheets.Add(oSheet);
						} while(oReader.NextResult());
					}
					oBook = new Workbook(cSheets);
				}
				else
				{
					oBook = new Workbook(1);
					oBook.Sheet.SetText(File.ReadAllText(sFileName));
				}
				m_cBooks.Add(oBook);
				return oBook;
			}

			/// <summary>Makes a workbook of the clipboard's tab-separated text.</summary>
			public IWorkbook PasteWorkbook()
			{
				Workbook oBook = new Workbook(1);
				m_cBooks.Add(oBook);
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

		private class Workbook : IWorkbook
		{
			internal const string CLIP_FORMAT = "Biff8";
			private readonly Worksheets m_cSheets;

			public Workbook(int icSheets)
			{
				m_cSheets = new Worksheets(icSheets);
			}

			public Workbook(List<Worksheet> cSheets)
			{
				m_cSheets = new Worksheets(cSheets);
			}

			internal Worksheet Sheet { get { return (Worksheet) m_cSheets[0]; } }
			public IWorksheets Worksheets { get { return m_cSheets; } }

			public void CopyToClipboard()
			{
				string sText = Sheet.GetText();
				DataObject oData = new DataObject();
				oData.SetData(DataFormats.Text, sText);
				oData.SetData(CLIP_FORMAT, sText);
				Clipboard.SetDataObject(oData, true);
			}

			public void Close()
			{
			}
		}

		private class Worksheets : IWorksheets
		{
			private readonly List<Worksheet> m_cSheets = new List<Worksheet>();

			public Worksheets(int icSheets)
			{
				for(int i = 0; i < icSheets; i++)
					m_cSheets.Add(new Worksheet());
			}

			public Worksheets(List<Worksheet> cSheets)
			{
				m_cSheets.AddRange(cSheets);
			}

			public int Count { get { return m_cSheets.Count; } }
			public IWorksheet this[int ix] { get { return m_cSheets[ix]; } }
		}

		internal class Worksheet : IWorksheet
		{
			internal readonly Dictionary<long, string> m_cCells = new Dictionary<long, string>();

			internal static long Key(int r, int c) { return ((long) r << 32) | (uint) c; }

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

			public IRange UsedRange
			{
				get
				{
					int iTop = int.MaxValue, iLeft = int.MaxValue, iBottom = 0, iRight = 0;
					foreach(KeyValuePair<long, string> kv in m_cCells)
					{
						if(string.IsNullOrEmpty(kv.Value))
							continue;
						int r = (int) (kv.Key >> 32), c = (int) (kv.Key & 0xFFFFFFFF);
						iTop = Math.Min(iTop, r);
						iLeft = Math.Min(iLeft, c);
						iBottom = Math.Max(iBottom, r);
						iRight = Math.Max(iRight, c);
					}
					return iBottom == 0 ? new Range(this, 1, 1, 1, 1) : new Range(this, iTop, iLeft, iBottom, iRight);
				}
			}

			internal string GetText()
			{
				IRange r = UsedRange;
				StringBuilder sb = new StringBuilder();
				for(int ixRow = r.Row; ixRow <= r.LastRow; ixRow++)
				{
					for(int ixCol = r.Column; ixCol <= r.LastColumn; ixCol++)
					{
						string s;
						sb.Append(m_cCells.TryGetValue(Key(ixRow, ixCol), out s) ? s : string.Empty);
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
						m_cCells[Key(i + 1, j + 1)] = asCells[j];
				}
			}
		}

		private class Range : IRange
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

			public int Row { get { return m_iRow; } }
			public int Column { get { return m_iCol; } }
			public int LastRow { get { return m_iLastRow; } }
			public int LastColumn { get { return m_iLastCol; } }

			public string Text
			{
				get
				{
					string s;
					return m_oSheet.m_cCells.TryGetValue(Worksheet.Key(m_iRow, m_iCol), out s) ? s : string.Empty;
				}
				set { m_oSheet.m_cCells[Worksheet.Key(m_iRow, m_iCol)] = value; }
			}

			public string Value { get { return Text; } set { Text = value; } }

			public string DisplayText { get { return Text; } }

			public bool HasNumber { get { return !double.IsNaN(Number); } }

			public double Number
			{
				get
				{
					double d;
					return double.TryParse(Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)
						|| double.TryParse(Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out d) ? d : double.NaN;
				}
			}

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

			/// <summary>Moves the range's cells so that its top left cell lands on the destination's.</summary>
			public void MoveTo(IRange oDestination)
			{
				Dictionary<long, string> cMoved = new Dictionary<long, string>();
				for(int r = m_iRow; r <= m_iLastRow; r++)
					for(int c = m_iCol; c <= m_iLastCol; c++)
					{
						string s;
						if(m_oSheet.m_cCells.TryGetValue(Worksheet.Key(r, c), out s))
						{
							cMoved[Worksheet.Key(r - m_iRow + oDestination.Row, c - m_iCol + oDestination.Column)] = s;
							m_oSheet.m_cCells.Remove(Worksheet.Key(r, c));
						}
					}
				foreach(KeyValuePair<long, string> kv in cMoved)
					m_oSheet.m_cCells[kv.Key] = kv.Value;
			}
		}
	}
}
