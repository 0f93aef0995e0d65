// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): a range of cells, rows, columns or the whole table.
using System;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridRangeInfoType
	{
		Empty,
		Cells,
		Rows,
		Cols,
		Table
	}

	public class GridRangeInfo
	{
		private readonly GridRangeInfoType m_eType;
		private readonly int m_iTop, m_iLeft, m_iBottom, m_iRight;

		private GridRangeInfo(GridRangeInfoType eType, int iTop, int iLeft, int iBottom, int iRight)
		{
			m_eType = eType;
			m_iTop = Math.Min(iTop, iBottom);
			m_iBottom = Math.Max(iTop, iBottom);
			m_iLeft = Math.Min(iLeft, iRight);
			m_iRight = Math.Max(iLeft, iRight);
		}

		public static readonly GridRangeInfo Empty = new GridRangeInfo(GridRangeInfoType.Empty, 0, 0, 0, 0);

		public static GridRangeInfo Cell(int ixRow, int ixCol) { return new GridRangeInfo(GridRangeInfoType.Cells, ixRow, ixCol, ixRow, ixCol); }
		public static GridRangeInfo Cells(int iTop, int iLeft, int iBottom, int iRight) { return new GridRangeInfo(GridRangeInfoType.Cells, iTop, iLeft, iBottom, iRight); }
		public static GridRangeInfo Row(int ixRow) { return new GridRangeInfo(GridRangeInfoType.Rows, ixRow, 0, ixRow, 0); }
		public static GridRangeInfo Rows(int iTop, int iBottom) { return new GridRangeInfo(GridRangeInfoType.Rows, iTop, 0, iBottom, 0); }
		public static GridRangeInfo Col(int ixCol) { return new GridRangeInfo(GridRangeInfoType.Cols, 0, ixCol, 0, ixCol); }
		public static GridRangeInfo Cols(int iLeft, int iRight) { return new GridRangeInfo(GridRangeInfoType.Cols, 0, iLeft, 0, iRight); }
		public static GridRangeInfo Table() { return new GridRangeInfo(GridRangeInfoType.Table, 0, 0, 0, 0); }
		/// <summary>A cell range given by its top-left cell, height and width (all in cells).</summary>
		public static GridRangeInfo FromTlhw(int iTop, int iLeft, int iHeight, int iWidth) { return Cells(iTop, iLeft, iTop + iHeight - 1, iLeft + iWidth - 1); }

		public GridRangeInfoType RangeType { get { return m_eType; } }
		public bool IsEmpty { get { return m_eType == GridRangeInfoType.Empty; } }
		public bool IsCells { get { return m_eType == GridRangeInfoType.Cells; } }
		public bool IsRows { get { return m_eType == GridRangeInfoType.Rows; } }
		public bool IsCols { get { return m_eType == GridRangeInfoType.Cols; } }
		public bool IsTable { get { return m_eType == GridRangeInfoType.Table; } }
		public int Top { get { return m_iTop; } }
		public int Left { get { return m_iLeft; } }
		public int Bottom { get { return m_iBottom; } }
		public int Right { get { return m_iRight; } }
		public int Height { get { return m_iBottom - m_iTop + 1; } }
		public int Width { get { return m_iRight - m_iLeft + 1; } }

		/// <summary>The range as plain cells within the given bounds (rows/cols/table ranges are spread over the grid).</summary>
		public GridRangeInfo ExpandRange(int iMinRow, int iMinCol, int iMaxRow, int iMaxCol)
		{
			switch(m_eType)
			{
				case GridRangeInfoType.Empty:
					return Empty;
				case GridRangeInfoType.Rows:
					return Clipped(Math.Max(m_iTop, iMinRow), iMinCol, Math.Min(m_iBottom, iMaxRow), iMaxCol);
				case GridRangeInfoType.Cols:
					return Clipped(iMinRow, Math.Max(m_iLeft, iMinCol), iMaxRow, Math.Min(m_iRight, iMaxCol));
				case GridRangeInfoType.Table:
					return Clipped(iMinRow, iMinCol, iMaxRow, iMaxCol);
				default:
					return Clipped(Math.Max(m_iTop, iMinRow), Math.Max(m_iLeft, iMinCol), Math.Min(m_iBottom, iMaxRow), Math.Min(m_iRight, iMaxCol));
			}
		}

		/// <summary>The cells from top-left to bottom-right; Empty when the bounds leave none (the range lies outside them).</summary>
		private static GridRangeInfo Clipped(int iTop, int iLeft, int iBottom, int iRight)
		{
			return iTop > iBottom || iLeft > iRight ? Empty : Cells(iTop, iLeft, iBottom, iRight);
		}

		private bool RowIn(int ixRow) { return m_eType == GridRangeInfoType.Table || m_eType == GridRangeInfoType.Cols || (ixRow >= m_iTop && ixRow <= m_iBottom); }
		private bool ColIn(int ixCol) { return m_eType == GridRangeInfoType.Table || m_eType == GridRangeInfoType.Rows || (ixCol >= m_iLeft && ixCol <= m_iRight); }

		public bool Contains(int ixRow, int ixCol)
		{
			return !IsEmpty && RowIn(ixRow) && ColIn(ixCol);
		}

		public bool Contains(GridRangeInfo oRange)
		{
			if(IsEmpty || oRange.IsEmpty)
				return false;
			if(IsTable)
				return true;
			bool bRows = IsCols || (oRange.IsCells || oRange.IsRows) && oRange.Top >= m_iTop && oRange.Bottom <= m_iBottom;
			bool bCols = IsRows || (oRange.IsCells || oRange.IsCols) && oRange.Left >= m_iLeft && oRange.Right <= m_iRight;
			return bRows && bCols;
		}

		public bool IntersectsWith(GridRangeInfo oRange)
		{
			if(IsEmpty || oRange.IsEmpty)
				return false;
			bool bRows = IsTable || IsCols || oRange.IsTable || oRange.IsCols || (oRange.Top <= m_iBottom && oRange.Bottom >= m_iTop);
			bool bCols = IsTable || IsRows || oRange.IsTable || oRange.IsRows || (oRange.Left <= m_iRight && oRange.Right >= m_iLeft);
			return bRows && bCols;
		}

		public bool GetFirstCell(out int ixRow, out int ixCol)
		{
			ixRow = m_iTop;
			ixCol = m_iLeft;
			return IsCells;
		}

		public bool GetNextCell(ref int ixRow, ref int ixCol)
		{
			if(ixCol < m_iRight)
			{
				ixCol++;
				return true;
			}
			if(ixRow < m_iBottom)
			{
				ixRow++;
				ixCol = m_iLeft;
				return true;
			}
			return false;
		}

		public override bool Equals(object obj)
		{
			GridRangeInfo o = obj as GridRangeInfo;
			return o != null && o.m_eType == m_eType && o.m_iTop == m_iTop && o.m_iLeft == m_iLeft && o.m_iBottom == m_iBottom && o.m_iRight == m_iRight;
		}

		public override int GetHashCode()
		{
			return ((int)m_eType << 28) ^ (m_iTop << 16) ^ (m_iLeft << 8) ^ (m_iBottom << 4) ^ m_iRight;
		}

		public override string ToString()
		{
			switch(m_eType)
			{
				case GridRangeInfoType.Empty: return "Empty";
				case GridRangeInfoType.Rows: return string.Format("R{0}:R{1}", m_iTop, m_iBottom);
				case GridRangeInfoType.Cols: return string.Format("C{0}:C{1}", m_iLeft, m_iRight);
				case GridRangeInfoType.Table: return "Table";
				default: return string.Format("R{0}C{1}:R{2}C{3}", m_iTop, m_iLeft, m_iBottom, m_iRight);
			}
		}
	}

	public class GridRangeInfoList : List<GridRangeInfo>
	{
		public GridRangeInfo ActiveRange
		{
			get { return Count > 0 ? this[Count - 1] : GridRangeInfo.Empty; }
		}

		/// <summary>True when one of the ranges holds the whole of oRange.</summary>
		public bool AnyRangeContains(GridRangeInfo oRange)
		{
			return Exists(r => r.Contains(oRange));
		}

		/// <summary>Each range as cells, rows/columns/table bounded by the given cells (ExpandRange of each).</summary>
		public GridRangeInfoList ExpandRanges(int iMinRow, int iMinCol, int iMaxRow, int iMaxCol)
		{
			GridRangeInfoList cExpanded = new GridRangeInfoList();
			foreach (GridRangeInfo oRange in this)
				cExpanded.Add(oRange.ExpandRange(iMinRow, iMinCol, iMaxRow, iMaxCol));
			return cExpanded;
		}

		public override string ToString()
		{
			return string.Join(";", ConvertAll(r => r.ToString()).ToArray());
		}
	}
}
