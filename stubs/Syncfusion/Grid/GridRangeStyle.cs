// Stand-in for Syncfusion.Windows.Forms.Grid.GridRangeStyle (Essential Grid): a style given to a range of cells at
// design time; the grid applies it to the cells in the range, also to those that come with more rows or columns.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRangeStyle
	{
		private GridRangeInfo m_oRange = GridRangeInfo.Empty;
		private GridStyleInfo m_oStyleInfo = new GridStyleInfo();

		public GridRangeStyle()
		{
		}

		public GridRangeStyle(GridRangeInfo oRange, GridStyleInfo oStyleInfo)
		{
			m_oRange = oRange;
			m_oStyleInfo = oStyleInfo;
		}

		public GridRangeStyle(GridRangeInfo oRange, GridBaseStyle oStyle) : this(oRange, oStyle.StyleInfo)
		{
		}

		public GridRangeInfo Range
		{
			get { return m_oRange; }
			set { m_oRange = value ?? GridRangeInfo.Empty; }
		}

		public GridStyleInfo StyleInfo
		{
			get { return m_oStyleInfo; }
			set { m_oStyleInfo = value ?? new GridStyleInfo(); }
		}
	}

	public class GridRangeStyleCollection : IEnumerable
	{
		private readonly GridModel m_oModel;
		private readonly List<GridRangeStyle> m_cStyles = new List<GridRangeStyle>();

		internal GridRangeStyleCollection(GridModel oModel)
		{
			m_oModel = oModel;
		}

		public int Count { get { return m_cStyles.Count; } }
		public GridRangeStyle this[int ix] { get { return m_cStyles[ix]; } }

		public void Add(GridRangeStyle oStyle)
		{
			m_cStyles.Add(oStyle);
			m_oModel.ChangeCells(oStyle.Range, oStyle.StyleInfo);
		}

		/// <summary>Keeps a style given to a range so that cells made later in it take it too (once per style).</summary>
		internal void Remember(GridRangeInfo oRange, GridStyleInfo oStyle)
		{
			if(!m_cStyles.Exists(o => o.StyleInfo == oStyle))
				m_cStyles.Add(new GridRangeStyle { Range = oRange, StyleInfo = oStyle });
		}

		public void AddRange(GridRangeStyle[] aoStyles)
		{
			foreach(GridRangeStyle oStyle in aoStyles)
				Add(oStyle);
		}

		public void Clear()
		{
			m_cStyles.Clear();
		}

		/// <summary>Moves the row (or column) and cell ranges at or past ixFrom with rows (or columns) inserted
		/// (iCount &gt; 0) or removed (iCount &lt; 0) there, as the cells move; a range within removed ones goes.</summary>
		internal void Shift(bool bRows, int ixFrom, int iCount)
		{
			for(int ix = m_cStyles.Count - 1; ix >= 0; ix--)
			{
				GridRangeInfo r = m_cStyles[ix].Range;
				if(!((bRows ? r.IsRows : r.IsCols) || r.IsCells) || (bRows ? r.Top : r.Left) < ixFrom)
					continue;
				if(iCount < 0 && (bRows ? r.Bottom : r.Right) < ixFrom - iCount)
					m_cStyles.RemoveAt(ix);
				else if(bRows)
					m_cStyles[ix].Range = r.IsRows ? GridRangeInfo.Rows(r.Top + iCount, r.Bottom + iCount)
						: GridRangeInfo.Cells(r.Top + iCount, r.Left, r.Bottom + iCount, r.Right);
				else
					m_cStyles[ix].Range = r.IsCols ? GridRangeInfo.Cols(r.Left + iCount, r.Right + iCount)
						: GridRangeInfo.Cells(r.Top, r.Left + iCount, r.Bottom, r.Right + iCount);
			}
		}

		/// <summary>Gives a newly made cell the styles of the ranges it lies in, in the order they were added.</summary>
		internal void ApplyTo(GridStyleInfo oCell, int ixRow, int ixCol)
		{
			// column, row and table styles first: a cell range's style lies above them
			foreach(bool bCells in new[] { false, true })
				foreach(GridRangeStyle oStyle in m_cStyles)
					if(oStyle.Range.IsCells == bCells && oStyle.Range.Contains(ixRow, ixCol))
						oCell.ModifyStyle(oStyle.StyleInfo, Syncfusion.Styles.StyleModifyType.Override);
		}

		public IEnumerator GetEnumerator() { return m_cStyles.GetEnumerator(); }
	}
}
