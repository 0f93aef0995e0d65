// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid's data: cell styles, base styles, cell types,
// row heights and column widths, hidden rows and columns, covered ranges.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridModelRowColSizeIndexer
	{
		private readonly Dictionary<int, int> m_cSizes = new Dictionary<int, int>();
		private readonly GridModel m_oModel;
		private readonly bool m_bRows;

		internal GridModelRowColSizeIndexer(GridModel oModel, bool bRows)
		{
			m_oModel = oModel;
			m_bRows = bRows;
		}

		public int DefaultSize { get; set; }

		public int this[int ix]
		{
			get
			{
				int i;
				return m_cSizes.TryGetValue(ix, out i) ? i : DefaultSize;
			}
			set
			{
				m_cSizes[ix] = value;
				m_oModel.OnSizeChanged(m_bRows, ix);
			}
		}

		/// <summary>Sum of the sizes from ixFrom to ixTo inclusive; hidden rows or columns count zero.</summary>
		public int GetTotal(int ixFrom, int ixTo)
		{
			int iTotal = 0;
			GridRowColHidden oHidden = m_bRows ? m_oModel.Rows.Hidden : m_oModel.Cols.Hidden;
			for(int i = ixFrom; i <= ixTo; i++)
				if(!oHidden[i])
					iTotal += this[i];
			return iTotal;
		}

		public void ResizeToFit(GridRangeInfo oRange)
		{
			ResizeToFit(oRange, (GridResizeToFitOptions)0);
		}

		/// <summary>
		/// Sizes the rows (or columns) the range covers to fit the text of its cells, wrapped to
		/// the column widths; NoShrinkSize keeps a size that is already larger.
		/// </summary>
		public void ResizeToFit(GridRangeInfo oRange, GridResizeToFitOptions eOptions)
		{
			int ixFirst = (eOptions & GridResizeToFitOptions.IncludeHeaders) != 0 ? 0 : 1;
			GridRangeInfo oCells = oRange.ExpandRange(ixFirst, ixFirst, m_oModel.RowCount, m_oModel.ColCount);
			for(int ix = m_bRows ? oCells.Top : oCells.Left; ix <= (m_bRows ? oCells.Bottom : oCells.Right); ix++)
			{
				int iSize = 0;
				for(int j = m_bRows ? oCells.Left : oCells.Top; j <= (m_bRows ? oCells.Right : oCells.Bottom); j++)
				{
					GridStyleInfo oSI = m_bRows ? m_oModel[ix, j] : m_oModel[j, ix];
					string sText = oSI.FormattedText;
					if(string.IsNullOrEmpty(sText))
						continue;
					System.Drawing.FontStyle eStyle = (oSI.Font.Bold ? System.Drawing.FontStyle.Bold : 0) | (oSI.Font.Italic ? System.Drawing.FontStyle.Italic : 0);
					using(System.Drawing.Font oFont = new System.Drawing.Font(oSI.Font.Facename, oSI.Font.Size, eStyle))
					{
						System.Drawing.Size oText = m_bRows
							? System.Windows.Forms.TextRenderer.MeasureText(sText, oFont, new System.Drawing.Size(m_oModel.ColWidths[j], int.MaxValue), System.Windows.Forms.TextFormatFlags.WordBreak)
							: System.Windows.Forms.TextRenderer.MeasureText(sText, oFont);
						iSize = Math.Max(iSize, (m_bRows ? oText.Height : oText.Width) + 4);
					}
				}
				if(iSize > 0 && ((eOptions & GridResizeToFitOptions.NoShrinkSize) == 0 || iSize > this[ix]))
					this[ix] = iSize;
			}
		}

		/// <summary>Sizes past the last row kept are dropped (a row added there later has the default size).</summary>
		internal void DropAfter(int ixLast)
		{
			foreach(int ix in new List<int>(m_cSizes.Keys))
			{
				if(ix > ixLast)
					m_cSizes.Remove(ix);
			}
		}

		internal void Shift(int ixFrom, int iCount)
		{
			Dictionary<int, int> cNew = new Dictionary<int, int>();
			foreach(KeyValuePair<int, int> kv in m_cSizes)
			{
				if(kv.Key < ixFrom)
					cNew[kv.Key] = kv.Value;
				else if(kv.Key + iCount >= ixFrom)
					cNew[kv.Key + iCount] = kv.Value;
			}
			m_cSizes.Clear();
			foreach(KeyValuePair<int, int> kv in cNew)
				m_cSizes[kv.Key] = kv.Value;
		}
	}

	public class GridRowColHidden
	{
		private readonly HashSet<int> m_cHidden = new HashSet<int>();
		private readonly GridModel m_oModel;

		internal GridRowColHidden(GridModel oModel)
		{
			m_oModel = oModel;
		}

		public bool this[int ix]
		{
			get { return m_cHidden.Contains(ix); }
			set
			{
				if(value ? m_cHidden.Add(ix) : m_cHidden.Remove(ix))
					m_oModel.Invalidate();
			}
		}

		public void SetRange(int ixFrom, int ixTo, bool bHide)
		{
			for(int i = ixFrom; i <= ixTo; i++)
				this[i] = bHide;
		}

		public void ResetRange(int ixFrom, int ixTo)
		{
			SetRange(ixFrom, ixTo, false);
		}

		/// <summary>Rows past the last one kept are no longer hidden (a row added there later shows).</summary>
		internal void DropAfter(int ixLast) { m_cHidden.RemoveWhere(ix => ix > ixLast); }
	}

	public class GridModelRowColOperations
	{
		private readonly GridModel m_oModel;
		private readonly bool m_bRows;

		internal GridModelRowColOperations(GridModel oModel, bool bRows)
		{
			m_oModel = oModel;
			m_bRows = bRows;
			Hidden = new GridRowColHidden(oModel);
		}

		public GridRowColHidden Hidden { get; private set; }

		/// <summary>The heights of the rows or the widths of the columns.</summary>
		public GridModelRowColSizeIndexer Size { get { return m_bRows ? m_oModel.RowHeights : m_oModel.ColWidths; } }

		/// <summary>Inserts icCount rows (or columns) before row (or column) ixAt.</summary>
		public void InsertRange(int ixAt, int icCount)
		{
			m_oModel.Shift(m_bRows, ixAt, icCount);
		}

		/// <summary>Removes the rows (or columns) ixFrom to ixTo, inclusive.</summary>
		public void RemoveRange(int ixFrom, int ixTo)
		{
			if(ixTo >= ixFrom)
				m_oModel.Shift(m_bRows, ixFrom, -(ixTo - ixFrom + 1));
		}
		public int FrozenCount { get; set; }
		public int HeaderCount { get; set; }
	}

	public class GridModelCoveredRanges : IEnumerable
	{
		private readonly GridRangeInfoList m_cRanges = new GridRangeInfoList();
		private readonly GridModel m_oModel;

		internal GridModelCoveredRanges(GridModel oModel)
		{
			m_oModel = oModel;
		}

		public int Count { get { return m_cRanges.Count; } }

		/// <summary>The covered ranges themselves: a range removed from this list is uncovered at the next paint.</summary>
		public GridRangeInfoList Ranges { get { return m_cRanges; } }

		public void Add(GridRangeInfo oRange)
		{
			m_cRanges.RemoveAll(r => r.IntersectsWith(oRange));
			m_cRanges.Add(oRange);
			m_oModel.Invalidate();
			if(m_oModel.ActiveGridView != null)
				m_oModel.ActiveGridView.RaiseCoveredRangesChanged(new GridRangeInfo[] { oRange }, true);
		}

		public void AddRange(GridRangeInfo[] aoRanges)
		{
			foreach(GridRangeInfo r in aoRanges)
				Add(r);
		}

		public void Remove(GridRangeInfo oRange)
		{
			if(!m_cRanges.Remove(oRange))
				return;
			m_oModel.Invalidate();
			if(m_oModel.ActiveGridView != null)
				m_oModel.ActiveGridView.RaiseCoveredRangesChanged(new GridRangeInfo[] { oRange }, false);
		}

		public void Clear()
		{
			GridRangeInfo[] aoRanges = m_cRanges.ToArray();
			m_cRanges.Clear();
			m_oModel.Invalidate();
			if(aoRanges.Length > 0 && m_oModel.ActiveGridView != null)
				m_oModel.ActiveGridView.RaiseCoveredRangesChanged(aoRanges, false);
		}

		/// <summary>Drops the covered ranges that lie over any of the rows ixTop..ixBottom.</summary>
		public void RemoveRows(int ixTop, int ixBottom)
		{
			foreach(GridRangeInfo r in m_cRanges.ToArray())
				if(r.Top <= ixBottom && r.Bottom >= ixTop)
					Remove(r);
		}

		/// <summary>
		/// Moves the ranges at or below row ixFrom (or right of column ixFrom) by iCount rows (or columns), as
		/// they are inserted (iCount &gt; 0) or removed (iCount &lt; 0); a range that had a removed one in it is dropped,
		/// but one that starts left of removed columns (a title over every column) shrinks to the columns it keeps.
		/// </summary>
		internal void Shift(bool bRows, int ixFrom, int iCount)
		{
			for(int ix = m_cRanges.Count - 1; ix >= 0; ix--)
			{
				GridRangeInfo r = m_cRanges[ix];
				int ixFirst = bRows ? r.Top : r.Left, ixLast = bRows ? r.Bottom : r.Right;
				if(ixLast < ixFrom)
					continue;
				int ixNewLast = Math.Max(ixLast + iCount, ixFrom - 1);
				if(iCount < 0 && !bRows && ixFirst < ixFrom && ixNewLast > ixFirst)
					m_cRanges[ix] = GridRangeInfo.Cells(r.Top, r.Left, r.Bottom, ixNewLast);
				else if(iCount < 0 && ixFirst < ixFrom - iCount)
					m_cRanges.RemoveAt(ix);
				else if(ixFirst >= ixFrom)
					m_cRanges[ix] = bRows ? GridRangeInfo.Cells(r.Top + iCount, r.Left, r.Bottom + iCount, r.Right)
						: GridRangeInfo.Cells(r.Top, r.Left + iCount, r.Bottom, r.Right + iCount);
			}
		}

		/// <summary>The covered range holding a cell, or null.</summary>
		public GridRangeInfo Find(int ixRow, int ixCol)
		{
			foreach(GridRangeInfo r in m_cRanges)
				if(r.Contains(ixRow, ixCol))
					return r;
			return null;
		}

		public IEnumerator GetEnumerator() { return m_cRanges.GetEnumerator(); }
	}

	/// <summary>Cell values by row and column, detached from a grid (as put on the clipboard).</summary>
	[Serializable]
	public partial class GridData
	{
		private readonly Dictionary<long, GridStyleInfoStore> m_cCells = new Dictionary<long, GridStyleInfoStore>();

		private int m_icRowCount, m_icColCount;

		/// <summary>The rows and columns counted with the headers; a live GridData's are its grid's.</summary>
		public int RowCount
		{
			get { return m_oLiveModel != null ? m_oLiveModel.RowCount + 1 : m_icRowCount; }
			set { m_icRowCount = value; }
		}

		public int ColCount
		{
			get { return m_oLiveModel != null ? m_oLiveModel.ColCount + 1 : m_icColCount; }
			set { m_icColCount = value; }
		}

		public void InsertRows(int ixAt, int icRows) { RowCount += icRows; }
		public void InsertCols(int ixAt, int icCols) { ColCount += icCols; }

		public GridStyleInfoStore this[int ixRow, int ixCol]
		{
			get
			{
				if(m_oLiveModel != null)
					return m_oLiveModel[ixRow, ixCol].Store;
				GridStyleInfoStore o;
				return m_cCells.TryGetValue(((long) ixRow << 32) | (uint) ixCol, out o) ? o : null;
			}
			set
			{
				if(m_oLiveModel != null)
					m_oLiveModel[ixRow, ixCol].SetStore(value);
				else
					m_cCells[((long) ixRow << 32) | (uint) ixCol] = value;
			}
		}
	}

	public class GridModelOptions
	{
		public GridWrapCellBehavior WrapCellBehavior { get; set; }
		/// <summary>Where Enter moves the current cell; None starts the edit instead.</summary>
		public GridDirectionType EnterKeyBehavior { get; set; }
	}

	public partial class GridModel
	{
		private readonly Dictionary<long, GridStyleInfo> m_cCells = new Dictionary<long, GridStyleInfo>();
		// a grid starts with 10 rows and 10 columns, as the library's does (designer code leaves a RowCount or ColCount of 10 out)
		private int m_icRows = 10, m_icCols = 10;
		private int m_iUpdateDepth;
		private bool m_bInQuery;

		public GridModel() : this(null)
		{
		}

		internal GridModel(GridControlBase oGrid)
		{
			ActiveGridView = oGrid;
			BaseStylesMap = new GridBaseStylesMap(this);
			CellModels = new GridCellModelCollection();
			RowHeights = new GridModelRowColSizeIndexer(this, true);
			ColWidths = new GridModelRowColSizeIndexer(this, false);
			RowHeights.DefaultSize = 20;
			ColWidths.DefaultSize = 65;
			Rows = new GridModelRowColOperations(this, true);
			Cols = new GridModelRowColOperations(this, false);
			CoveredRanges = new GridModelCoveredRanges(this);
			RangeStyles = new GridRangeStyleCollection(this);
			GridCells = new GridCellInfoCollection(this);
			BanneredRanges = new GridRangeInfoList();
			ColWidthEntries = new GridRowColEntriesCollection<GridColWidth>(o => ColWidths[o.Index] = o.Size);
			RowHeightEntries = new GridRowColEntriesCollection<GridRowHeight>(o => RowHeights[o.Index] = o.Size);
			RowHiddenEntries = new GridRowColEntriesCollection<GridRowHidden>(o => Rows.Hidden[o.Index] = true);
			ColHiddenEntries = new GridRowColEntriesCollection<GridColHidden>(o => Cols.Hidden[o.Index] = true);
			Options = new GridModelOptions();

			GridBaseStyle oStd = new GridBaseStyle("Standard", true);
			BaseStylesMap.Add(oStd);
			GridBaseStyle oHeader = new GridBaseStyle("Header", true);
			oHeader.StyleInfo.CellType = "Header";
			oHeader.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Control);
			oHeader.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			oHeader.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
			BaseStylesMap.Add(oHeader);
			foreach(string s in new string[] { "Row Header", "Column Header" })
			{
				GridBaseStyle o = new GridBaseStyle(s, true);
				o.StyleInfo.BaseStyle = "Header";
				BaseStylesMap.Add(o);
			}
			CellModels.Add("TextBox", new GridTextBoxCellModel(this));
			CellModels.Add("OriginalTextBox", new GridTextBoxCellModel(this));
			CellModels.Add("Static", new GridStaticCellModel(this));
			CellModels.Add("Header", new GridHeaderCellModel(this));
			CellModels.Add("ColumnHeaderCell", new GridHeaderCellModel(this));
			CellModels.Add("RowHeaderCell", new GridHeaderCellModel(this));
			CellModels.Add("ComboBox", new GridComboBoxCellModel(this));
			CellModels.Add("CheckBox", new GridCheckBoxCellModel(this));
			CellModels.Add("PushButton", new GridPushButtonCellModel(this));
			CellModels.Add("Image", new GridImageCellModel(this));
			CellModels.Add("NumericUpDown", new GridNumericUpDownCellModel(this));
			CellModels.Add("Control", new GridGenericControlCellModel(this));
		}

		public GridControlBase ActiveGridView { get; private set; }
		public GridBaseStylesMap BaseStylesMap { get; internal set; }
		public GridCellModelCollection CellModels { get; private set; }
		public GridModelRowColSizeIndexer RowHeights { get; private set; }
		public GridModelRowColSizeIndexer ColWidths { get; private set; }
		public GridModelRowColOperations Rows { get; private set; }
		public GridModelRowColOperations Cols { get; private set; }
		public GridModelCoveredRanges CoveredRanges { get; private set; }
		public GridRangeStyleCollection RangeStyles { get; private set; }
		public GridCellInfoCollection GridCells { get; private set; }
		public GridRangeInfoList BanneredRanges { get; private set; }
		public GridRowColEntriesCollection<GridColWidth> ColWidthEntries { get; private set; }
		public GridRowColEntriesCollection<GridRowHeight> RowHeightEntries { get; private set; }
		public GridRowColEntriesCollection<GridRowHidden> RowHiddenEntries { get; private set; }
		public GridRowColEntriesCollection<GridColHidden> ColHiddenEntries { get; private set; }
		public GridModelOptions Options { get; private set; }
		public bool ReadOnly { get; set; }
		public bool IgnoreReadOnly { get; set; }

		public event GridQueryCellInfoEventHandler QueryCellInfo;
		public event GridSaveCellInfoEventHandler SaveCellInfo;
		/// <summary>Raised by the grid before it pastes clipboard text into the model's cells.</summary>
		public event GridCutPasteEventHandler ClipboardPaste;
		internal void RaiseClipboardPaste(GridCutPasteEventArgs e) { if(ClipboardPaste != null) ClipboardPaste(this, e); }

		public int RowCount
		{
			get { return m_icRows; }
			set
			{
				if(value < m_icRows)
				{
					// rows cut off take their cells, heights, hidden states and the ranges covering them along
					DropCells(r => r > value);
					RowHeights.DropAfter(value);
					Rows.Hidden.DropAfter(value);
					CoveredRanges.Shift(true, value + 1, value - m_icRows);
				}
				m_icRows = Math.Max(0, value);
				Invalidate();
			}
		}

		public int ColCount
		{
			get { return m_icCols; }
			set
			{
				if(value < m_icCols)
					DropCells(c => false, c => c > value);
				m_icCols = Math.Max(0, value);
				Invalidate();
			}
		}

		private static long Key(int ixRow, int ixCol) { return ((long)ixRow << 32) | (uint)ixCol; }

		private void DropCells(Func<int, bool> fRow, Func<int, bool> fCol = null)
		{
			List<long> cDrop = new List<long>();
			foreach(KeyValuePair<long, GridStyleInfo> kv in m_cCells)
				if(fRow(kv.Value.CellIdentity.RowIndex) || (fCol != null && fCol(kv.Value.CellIdentity.ColIndex)))
					cDrop.Add(kv.Key);
			foreach(long k in cDrop)
				m_cCells.Remove(k);
		}

		/// <summary>The style of a cell; changes made to it apply to the cell.</summary>
		public GridStyleInfo this[int ixRow, int ixCol]
		{
			get
			{
				GridStyleInfo oSI;
				if(!m_cCells.TryGetValue(Key(ixRow, ixCol), out oSI))
				{
					oSI = new GridStyleInfo(this, ixRow, ixCol);
					m_cCells[Key(ixRow, ixCol)] = oSI;
					bool bInQuery = m_bInQuery;
					m_bInQuery = true;
					try { RangeStyles.ApplyTo(oSI, ixRow, ixCol); }
					finally { m_bInQuery = bInQuery; }
				}
				if(QueryCellInfo != null && !m_bInQuery)
				{
					m_bInQuery = true;
					try { QueryCellInfo(this, new GridQueryCellInfoEventArgs(ixRow, ixCol, oSI)); }
					finally { m_bInQuery = false; }
				}
				return oSI;
			}
		}

		internal string DefaultBaseStyleName(int ixRow, int ixCol)
		{
			if(ixRow == 0 && ixCol == 0)
				return "Header";
			if(ixRow == 0)
				return "Column Header";
			if(ixCol == 0)
				return "Row Header";
			return null;
		}

		public void ChangeCells(GridRangeInfo oRange, GridStyleInfo oStyle)
		{
			ChangeCells(oRange, oStyle, Syncfusion.Styles.StyleModifyType.Override);
		}

		public void ChangeCells(GridRangeInfo oRange, GridStyleInfo oStyle, Syncfusion.Styles.StyleModifyType eType)
		{
			GridRangeInfo oCells = oRange.ExpandRange(0, 0, m_icRows, m_icCols);
			// whole columns take it as their column style: beneath the cells' own settings, and
			// given to the cells of rows that come later
			bool bColStyle = oRange.IsCols && eType == Syncfusion.Styles.StyleModifyType.Override;
			if(bColStyle)
				RangeStyles.Remember(oRange, oStyle);
			BeginUpdate();
			try
			{
				int r, c;
				for(bool b = oCells.GetFirstCell(out r, out c); b && r <= oCells.Bottom; b = oCells.GetNextCell(ref r, ref c))
					this[r, c].ModifyStyle(oStyle, bColStyle ? Syncfusion.Styles.StyleModifyType.ApplyNew : eType);
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>Inserts or removes rows (or columns), moving the cells below (or to the right) with their heights (or widths).</summary>
		internal void Shift(bool bRows, int ixFrom, int iCount)
		{
			Dictionary<long, GridStyleInfo> cNew = new Dictionary<long, GridStyleInfo>();
			foreach(GridStyleInfo oSI in m_cCells.Values)
			{
				int r = oSI.CellIdentity.RowIndex, c = oSI.CellIdentity.ColIndex, ix = bRows ? r : c;
				if(ix >= ixFrom)
				{
					if(iCount < 0 && ix < ixFrom - iCount)
						continue;
					if(bRows)
						r += iCount;
					else
						c += iCount;
					oSI.m_oIdentity = new GridCellIdentity(r, c);
				}
				cNew[Key(r, c)] = oSI;
			}
			m_cCells.Clear();
			foreach(KeyValuePair<long, GridStyleInfo> kv in cNew)
				m_cCells[kv.Key] = kv.Value;
			(bRows ? RowHeights : ColWidths).Shift(ixFrom, iCount);
			CoveredRanges.Shift(bRows, ixFrom, iCount);
			RangeStyles.Shift(bRows, ixFrom, iCount);
			if(bRows)
				m_icRows = Math.Max(0, m_icRows + iCount);
			else
				m_icCols = Math.Max(0, m_icCols + iCount);
			Invalidate();
			// the view's scroll bars follow the rows or columns inserted or removed, as they follow RowCount
			if(ActiveGridView != null)
				ActiveGridView.UpdateScrollBars();
		}

		internal void BeginUpdate() { m_iUpdateDepth++; if(m_oCommandStack != null) m_oCommandStack.BeginTrans(); }
		internal void EndUpdate()
		{
			if(m_oCommandStack != null)
				m_oCommandStack.CommitTrans();
			if(--m_iUpdateDepth <= 0)
			{
				m_iUpdateDepth = 0;
				Invalidate();
			}
		}

		internal void OnStyleChanged(GridStyleInfo oSI)
		{
			if(oSI.m_ixColStyle >= 0)
				ChangeCells(GridRangeInfo.Col(oSI.m_ixColStyle), oSI);
			if(oSI.CellIdentity != null && SaveCellInfo != null && !m_bInQuery)
				SaveCellInfo(this, new GridSaveCellInfoEventArgs(oSI.CellIdentity.RowIndex, oSI.CellIdentity.ColIndex, oSI));
			if(m_iUpdateDepth == 0)
				Invalidate();
		}

		internal void OnSizeChanged(bool bRows, int ix)
		{
			if(ActiveGridView != null)
				ActiveGridView.OnModelSizeChanged(bRows, ix);
		}

		/// <summary>The GridData given to the model, which holds its cells from then on as the library's
		/// model keeps the one it is given (a grid's edits are in it), until another is given.</summary>
		private GridData m_oData;

		/// <summary>The GridData given to the model; without one, a copy of the cells' own values, by row
		/// and column. One given that holds another grid's cells is copied in.</summary>
		public GridData Data
		{
			get { return m_oData ?? CopyOfCells(); }
			set
			{
				if(value == m_oData)
					return;
				// the one given before keeps the values it holds
				if(m_oData != null)
					m_oData.Detach(CopyOfCells());
				m_oData = null;
				CopyIn(value);
				if(!value.IsLive)
				{
					value.Attach(this);
					m_oData = value;
				}
			}
		}

		internal GridData CopyOfCells()
		{
			GridData oData = new GridData();
			oData.InsertRows(0, m_icRows + 1);
			oData.InsertCols(0, m_icCols + 1);
			foreach(GridStyleInfo oSI in m_cCells.Values)
				if(!oSI.IsEmpty && oSI.CellIdentity.RowIndex <= m_icRows && oSI.CellIdentity.ColIndex <= m_icCols)
					oData[oSI.CellIdentity.RowIndex, oSI.CellIdentity.ColIndex] = oSI.ToStore();
			return oData;
		}

		private void CopyIn(GridData value)
		{
			// Replaces every cell with the values held in the copy.
			if(m_oCommandStack != null)
				m_oCommandStack.m_iPaused++;
			m_cCells.Clear();
			m_icRows = Math.Max(0, value.RowCount - 1);
			m_icCols = Math.Max(0, value.ColCount - 1);
			for(int ixRow = 0; ixRow <= m_icRows; ixRow++)
				for(int ixCol = 0; ixCol <= m_icCols; ixCol++)
				{
					GridStyleInfoStore oStore = value[ixRow, ixCol];
					if(oStore == null)
						continue;
					GridStyleInfo oSI = this[ixRow, ixCol];
					foreach(KeyValuePair<string, object> kv in oStore.m_cValues)
						oSI.SetValue(new Syncfusion.Styles.StyleInfoProperty(typeof(object), kv.Key), kv.Value);
				}
			if(m_oCommandStack != null)
				m_oCommandStack.m_iPaused--;
			Invalidate();
		}

		internal void Invalidate()
		{
			if(m_iUpdateDepth == 0 && ActiveGridView != null)
				ActiveGridView.Invalidate();
		}
	}
}
