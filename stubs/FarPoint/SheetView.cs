// Stand-in for the sheet model of FarPoint Spread for Windows Forms (FarPoint.Win.Spread), which
// no package registry serves: a sheet holds its cells, rows, columns and header cells, and tells
// the FpSpread that shows it what changed.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    public enum CellHorizontalAlignment { General, Left, Center, Right }

    public enum CellVerticalAlignment { General, Top, Center, Bottom }

    public enum ClipboardPasteOptions { All, Values }

    /// <summary>
    /// One cell of a sheet or of a header.
    /// </summary>
    public class Cell
    {
        private readonly CellOwner m_oOwner;
        private readonly int m_iRow;
        private readonly int m_iColumn;
        private object m_oValue;
        private BaseCellType m_oCellType;
        private bool? m_bLocked;
        private Color m_oBackColor = Color.Empty;
        private Color m_oForeColor = Color.Empty;
        private CellHorizontalAlignment m_eHorizontalAlignment = CellHorizontalAlignment.General;
        private CellVerticalAlignment m_eVerticalAlignment = CellVerticalAlignment.General;
        private int m_iRowSpan = 1;
        private int m_iColumnSpan = 1;

        internal Cell(CellOwner owner, int row, int column)
        {
            m_oOwner = owner;
            m_iRow = row;
            m_iColumn = column;
        }

        public object Value
        {
            get { return m_oValue; }
            set { m_oValue = value; Changed(); }
        }

        public string Text
        {
            get
            {
                BaseCellType oType = CellType;
                if (oType != null)
                    return oType.Format(m_oValue);
                return m_oValue == null ? "" : Convert.ToString(m_oValue, CultureInfo.CurrentCulture);
            }
            set
            {
                BaseCellType oType = CellType;
                m_oValue = oType != null ? oType.Parse(value) : value;
                Changed();
            }
        }

        public BaseCellType CellType
        {
            get { return m_oCellType ?? m_oOwner.ColumnCellType(m_iColumn); }
            set { m_oCellType = value; Changed(); }
        }

        public bool Locked
        {
            get { return m_bLocked ?? m_oOwner.ColumnLocked(m_iColumn); }
            set { m_bLocked = value; Changed(); }
        }

        public Color BackColor
        {
            get { return m_oBackColor; }
            set { m_oBackColor = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return m_oForeColor; }
            set { m_oForeColor = value; Changed(); }
        }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get { return m_eHorizontalAlignment; }
            set { m_eHorizontalAlignment = value; Changed(); }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            get { return m_eVerticalAlignment; }
            set { m_eVerticalAlignment = value; Changed(); }
        }

        public string ParseFormatString { get; set; }

        public int RowSpan
        {
            get { return m_iRowSpan; }
            set { m_iRowSpan = Math.Max(1, value); Changed(); }
        }

        public int ColumnSpan
        {
            get { return m_iColumnSpan; }
            set { m_iColumnSpan = Math.Max(1, value); Changed(); }
        }

        internal bool HasOwnLock
        {
            get { return m_bLocked.HasValue; }
        }

        private void Changed()
        {
            m_oOwner.CellChanged(m_iRow, m_iColumn);
        }
    }

    /// <summary>
    /// Keeps the cells of a sheet or a header in rows and columns.
    /// </summary>
    internal class CellOwner
    {
        private readonly SheetView m_oSheet;
        private readonly bool m_bHeader;
        private readonly List<List<Cell>> m_oRows = new List<List<Cell>>();

        internal CellOwner(SheetView sheet, bool header)
        {
            m_oSheet = sheet;
            m_bHeader = header;
        }

        internal Cell Get(int row, int column)
        {
            if (row < 0 || column < 0)
                throw new ArgumentOutOfRangeException();
            while (m_oRows.Count <= row)
                m_oRows.Add(new List<Cell>());
            List<Cell> oRow = m_oRows[row];
            while (oRow.Count <= column)
                oRow.Add(null);
            if (oRow[column] == null)
                oRow[column] = new Cell(this, row, column);
            return oRow[column];
        }

        internal Cell Find(int row, int column)
        {
            if (row < m_oRows.Count && column < m_oRows[row].Count)
                return m_oRows[row][column];
            return null;
        }

        internal void InsertRows(int row, int count)
        {
            while (m_oRows.Count < row)
                m_oRows.Add(new List<Cell>());
            for (int i = 0; i < count; i++)
                m_oRows.Insert(row, new List<Cell>());
            // The cells below keep their place in the list but must know their new row number.
            for (int r = row; r < m_oRows.Count; r++)
            {
                List<Cell> oOld = m_oRows[r];
                List<Cell> oNew = new List<Cell>();
                for (int c = 0; c < oOld.Count; c++)
                {
                    Cell oCell = oOld[c];
                    if (oCell == null)
                    {
                        oNew.Add(null);
                        continue;
                    }
                    Cell oMoved = new Cell(this, r, c);
                    Copy(oCell, oMoved);
                    oNew.Add(oMoved);
                }
                m_oRows[r] = oNew;
            }
        }

        private static void Copy(Cell from, Cell to)
        {
            to.Value = from.Value;
            to.CellType = from.CellType;
            if (from.HasOwnLock)
                to.Locked = from.Locked;
            to.BackColor = from.BackColor;
            to.ForeColor = from.ForeColor;
            to.HorizontalAlignment = from.HorizontalAlignment;
            to.VerticalAlignment = from.VerticalAlignment;
            to.ParseFormatString = from.ParseFormatString;
            to.RowSpan = from.RowSpan;
            to.ColumnSpan = from.ColumnSpan;
        }

        internal void Clear()
        {
            m_oRows.Clear();
        }

        internal BaseCellType ColumnCellType(int column)
        {
            return m_bHeader ? null : m_oSheet.Columns.Get(column).CellType;
        }

        internal bool ColumnLocked(int column)
        {
            return m_bHeader || m_oSheet.Columns.Get(column).Locked;
        }

        internal void CellChanged(int row, int column)
        {
            if (m_bHeader)
                m_oSheet.LayoutChanged();
            else
                m_oSheet.CellChanged(row, column);
        }
    }

    public class Cells
    {
        private readonly CellOwner m_oOwner;

        internal Cells(CellOwner owner)
        {
            m_oOwner = owner;
        }

        public Cell this[int row, int column]
        {
            get { return m_oOwner.Get(row, column); }
        }

        public Cell Get(int row, int column)
        {
            return m_oOwner.Get(row, column);
        }
    }

    public class Column
    {
        private readonly SheetView m_oSheet;
        private float m_fWidth = -1;
        private bool m_bLocked;
        private bool m_bVisible = true;
        private BaseCellType m_oCellType;
        private CellHorizontalAlignment m_eHorizontalAlignment = CellHorizontalAlignment.General;
        private readonly int m_iIndex;

        internal Column(SheetView sheet, int index)
        {
            m_oSheet = sheet;
            m_iIndex = index;
        }

        public float Width
        {
            get { return m_fWidth; }
            set { m_fWidth = value; m_oSheet.LayoutChanged(); }
        }

        public bool Locked
        {
            get { return m_bLocked; }
            set { m_bLocked = value; m_oSheet.LayoutChanged(); }
        }

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; m_oSheet.LayoutChanged(); }
        }

        public bool Resizable { get; set; }

        public BaseCellType CellType
        {
            get { return m_oCellType; }
            set { m_oCellType = value; m_oSheet.LayoutChanged(); }
        }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get { return m_eHorizontalAlignment; }
            set { m_eHorizontalAlignment = value; m_oSheet.LayoutChanged(); }
        }

        /// <summary>
        /// The text of the column in the lowest column header row.
        /// </summary>
        public string Label
        {
            get { return m_iIndex < 0 ? "" : m_oSheet.ColumnHeader.Cells.Get(Math.Max(0, m_oSheet.ColumnHeader.RowCount - 1), m_iIndex).Text; }
            set
            {
                if (m_iIndex >= 0)
                    m_oSheet.ColumnHeader.Cells.Get(Math.Max(0, m_oSheet.ColumnHeader.RowCount - 1), m_iIndex).Text = value;
            }
        }
    }

    public class Row
    {
        private readonly SheetView m_oSheet;
        private float m_fHeight = -1;
        private bool m_bVisible = true;
        private Color m_oBackColor = Color.Empty;
        private Color m_oForeColor = Color.Empty;

        internal Row(SheetView sheet)
        {
            m_oSheet = sheet;
        }

        public float Height
        {
            get { return m_fHeight; }
            set { m_fHeight = value; m_oSheet.LayoutChanged(); }
        }

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; m_oSheet.LayoutChanged(); }
        }

        public Color BackColor
        {
            get { return m_oBackColor; }
            set { m_oBackColor = value; m_oSheet.LayoutChanged(); }
        }

        public Color ForeColor
        {
            get { return m_oForeColor; }
            set { m_oForeColor = value; m_oSheet.LayoutChanged(); }
        }
    }

    public class Columns
    {
        private readonly SheetView m_oSheet;
        private readonly List<Column> m_oColumns = new List<Column>();
        private readonly Column m_oDefault;
        private readonly Func<int> m_oCount;

        internal Columns(SheetView sheet, Func<int> count)
        {
            m_oSheet = sheet;
            m_oCount = count;
            m_oDefault = new Column(sheet, -1);
        }

        public Column Default
        {
            get { return m_oDefault; }
        }

        public int Count
        {
            get { return m_oCount(); }
        }

        public Column this[int index]
        {
            get { return Get(index); }
        }

        public Column Get(int index)
        {
            while (m_oColumns.Count <= index)
                m_oColumns.Add(new Column(m_oSheet, m_oColumns.Count));
            return m_oColumns[index];
        }

        internal void Clear()
        {
            m_oColumns.Clear();
        }
    }

    public class Rows
    {
        private readonly SheetView m_oSheet;
        private readonly List<Row> m_oRows = new List<Row>();
        private readonly Row m_oDefault;
        private readonly Func<int> m_oCount;

        internal Rows(SheetView sheet, Func<int> count)
        {
            m_oSheet = sheet;
            m_oCount = count;
            m_oDefault = new Row(sheet);
        }

        public Row Default
        {
            get { return m_oDefault; }
        }

        public int Count
        {
            get { return m_oCount(); }
        }

        public Row this[int index]
        {
            get { return Get(index); }
        }

        public Row Get(int index)
        {
            while (m_oRows.Count <= index)
                m_oRows.Add(new Row(m_oSheet));
            return m_oRows[index];
        }

        internal void Insert(int index, int count)
        {
            while (m_oRows.Count < index)
                m_oRows.Add(new Row(m_oSheet));
            for (int i = 0; i < count; i++)
                m_oRows.Insert(index, new Row(m_oSheet));
        }

        internal void Clear()
        {
            m_oRows.Clear();
        }
    }

    /// <summary>
    /// The column header rows above the cells of a sheet.
    /// </summary>
    public class ColumnHeader
    {
        private readonly SheetView m_oSheet;
        private int m_iRowCount = 1;
        internal readonly CellOwner m_oCellOwner;
        private readonly Cells m_oCells;
        private readonly Rows m_oRows;

        internal ColumnHeader(SheetView sheet)
        {
            m_oSheet = sheet;
            m_oCellOwner = new CellOwner(sheet, true);
            m_oCells = new Cells(m_oCellOwner);
            m_oRows = new Rows(sheet, () => m_iRowCount);
        }

        public int RowCount
        {
            get { return m_iRowCount; }
            set { m_iRowCount = Math.Max(0, value); m_oSheet.LayoutChanged(); }
        }

        public Cells Cells
        {
            get { return m_oCells; }
        }

        public Rows Rows
        {
            get { return m_oRows; }
        }

        internal void Reset()
        {
            m_iRowCount = 1;
            m_oCellOwner.Clear();
            m_oRows.Clear();
        }

        /// <summary>
        /// The header text over one column: the text of each header row that covers it, the
        /// spanned ones included, one line each.
        /// </summary>
        internal string TextOf(int column)
        {
            List<string> oLines = new List<string>();
            for (int r = 0; r < m_iRowCount; r++)
            {
                Cell oCover = null;
                int iCoverRow = -1;
                for (int hr = 0; hr <= r; hr++)
                {
                    for (int c = 0; c <= column; c++)
                    {
                        Cell oCell = m_oCellOwner.Find(hr, c);
                        if (oCell != null && hr + oCell.RowSpan > r && c + oCell.ColumnSpan > column)
                        {
                            oCover = oCell;
                            iCoverRow = hr;
                        }
                    }
                }
                // A cell spanning several header rows is shown once, in its first row.
                if (oCover != null && iCoverRow == r && oCover.Text.Length > 0)
                    oLines.Add(oCover.Text);
            }
            return string.Join(Environment.NewLine, oLines.ToArray());
        }
    }

    /// <summary>
    /// The row header left of the cells of a sheet.
    /// </summary>
    public class RowHeader
    {
        private readonly SheetView m_oSheet;
        private int m_iColumnCount = 1;
        private readonly Columns m_oColumns;

        internal RowHeader(SheetView sheet)
        {
            m_oSheet = sheet;
            m_oColumns = new Columns(sheet, () => m_iColumnCount);
        }

        public int ColumnCount
        {
            get { return m_iColumnCount; }
            set { m_iColumnCount = Math.Max(0, value); m_oSheet.LayoutChanged(); }
        }

        public Columns Columns
        {
            get { return m_oColumns; }
        }
    }

    /// <summary>
    /// A sheet: its cells and their layout. An FpSpread shows its first sheet.
    /// </summary>
    public class SheetView : ISupportInitialize
    {
        private int m_iRowCount;
        private int m_iColumnCount;
        private CellOwner m_oCellOwner;
        private Cells m_oCells;
        private Columns m_oColumns;
        private Rows m_oRows;
        private ColumnHeader m_oColumnHeader;
        private RowHeader m_oRowHeader;
        private int m_iInit;
        internal FpSpread m_oOwner;

        public SheetView()
        {
            Reset();
        }

        public string SheetName { get; set; }

        public int ActiveRowIndex { get; set; }

        public int ActiveColumnIndex { get; set; }

        public int RowCount
        {
            get { return m_iRowCount; }
            set { m_iRowCount = Math.Max(0, value); LayoutChanged(); }
        }

        public int ColumnCount
        {
            get { return m_iColumnCount; }
            set { m_iColumnCount = Math.Max(0, value); LayoutChanged(); }
        }

        public Cells Cells
        {
            get { return m_oCells; }
        }

        public Columns Columns
        {
            get { return m_oColumns; }
        }

        public Rows Rows
        {
            get { return m_oRows; }
        }

        public ColumnHeader ColumnHeader
        {
            get { return m_oColumnHeader; }
        }

        public RowHeader RowHeader
        {
            get { return m_oRowHeader; }
        }

        public void Reset()
        {
            m_iRowCount = 0;
            m_iColumnCount = 0;
            m_oCellOwner = new CellOwner(this, false);
            m_oCells = new Cells(m_oCellOwner);
            m_oColumns = new Columns(this, () => m_iColumnCount);
            m_oRows = new Rows(this, () => m_iRowCount);
            m_oColumnHeader = new ColumnHeader(this);
            m_oRowHeader = new RowHeader(this);
            ActiveRowIndex = 0;
            ActiveColumnIndex = 0;
            LayoutChanged();
        }

        public void AddRows(int row, int count)
        {
            m_oCellOwner.InsertRows(row, count);
            m_oRows.Insert(row, count);
            m_iRowCount += count;
            LayoutChanged();
        }

        /// <summary>
        /// Pastes the tab- and line-separated text on the clipboard into the cells from the
        /// active cell on. Locked cells and cells outside the sheet are left alone.
        /// </summary>
        public void ClipboardPaste(ClipboardPasteOptions options)
        {
            if (!Clipboard.ContainsText())
                return;
            string[] sLines = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int r = 0; r < sLines.Length; r++)
            {
                string[] sValues = sLines[r].Split('\t');
                for (int c = 0; c < sValues.Length; c++)
                {
                    int iRow = ActiveRowIndex + r;
                    int iColumn = ActiveColumnIndex + c;
                    if (iRow >= m_iRowCount || iColumn >= m_iColumnCount || Cells[iRow, iColumn].Locked)
                        continue;
                    Cells[iRow, iColumn].Text = sValues[c];
                }
            }
        }

        public void BeginInit()
        {
            m_iInit++;
        }

        public void EndInit()
        {
            if (m_iInit > 0)
                m_iInit--;
            LayoutChanged();
        }

        internal void LayoutChanged()
        {
            if (m_iInit == 0 && m_oOwner != null)
                m_oOwner.ShowSheet();
        }

        internal void CellChanged(int row, int column)
        {
            if (m_iInit == 0 && m_oOwner != null)
                m_oOwner.ShowCell(row, column);
        }
    }
}
