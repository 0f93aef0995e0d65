// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid control. It draws the cells of its model
// (styles, borders, covered ranges, hidden rows and columns, frozen rows), scrolls, selects, and edits the current
// cell through the cell type's renderer, raising the events the Essential Grid raises around these steps.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridControlBase : ScrollControl, ISupportInitialize
	{
		private Color m_oGridLineColor = SystemColors.ControlLight;
		private readonly GridModel m_oModel;
		private readonly GridCurrentCell m_oCurrentCell;
		private readonly GridSelections m_oSelections;
		private readonly GridCutPaste m_oCutPaste;
		private readonly VScrollBar m_oVScroll = new VScrollBar();
		private readonly HScrollBar m_oHScroll = new HScrollBar();
		private int m_ixTopRow = 1, m_ixLeftCol = 1;
		private int m_ixToldTopRow = 1;
		private int m_iUpdateDepth;
		private GridCellToolTip m_oToolTip;
		private int m_ixTipRow = -1, m_ixTipCol = -1;
		private System.Collections.Generic.List<Control> m_cHosted = new System.Collections.Generic.List<Control>();

		public static bool UseOldHiddenScrollLogic { get; set; }

		public GridControlBase()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			m_oModel = new GridModel(this);
			m_oCurrentCell = new GridCurrentCell(this);
			m_oSelections = new GridSelections(this);
			m_oCutPaste = new GridCutPaste(this);
			ViewLayout = new GridViewLayout(this);
			Properties = new GridProperties(this);
			BackColor = SystemColors.Window;
			m_oVScroll.Visible = m_oHScroll.Visible = false;
			m_oVScroll.Scroll += delegate { m_ixTopRow = m_oVScroll.Value; MoveEditControl(); Invalidate(); };
			m_oHScroll.Scroll += delegate { m_ixLeftCol = m_oHScroll.Value; MoveEditControl(); Invalidate(); };
			Controls.Add(m_oVScroll);
			Controls.Add(m_oHScroll);
			VScrollBehavior = HScrollBehavior = GridScrollbarMode.Automatic;
			ShowCurrentCellErrors = true;
		}

		#region Model and layout
		[Browsable(false)]
		public GridModel Model { get { return m_oModel; } }
		[Browsable(false)]
		public GridCurrentCell CurrentCell { get { return m_oCurrentCell; } }
		[Browsable(false)]
		public GridSelections Selections { get { return m_oSelections; } }
		[Browsable(false)]
		public GridCutPaste CutPaste { get { return m_oCutPaste; } }
		[Browsable(false)]
		public GridViewLayout ViewLayout { get; private set; }
		[Browsable(false)]
		public GridProperties Properties { get; private set; }
		[Browsable(false)]
		public GridCellModelCollection CellModels { get { return m_oModel.CellModels; } }
		[Browsable(false)]
		protected GridBaseStylesMap BaseStylesMap { get { return m_oModel.BaseStylesMap; } set { m_oModel.BaseStylesMap = value; } }
		[Browsable(false)]
		public GridModelRowColSizeIndexer ColWidths { get { return m_oModel.ColWidths; } }
		[Browsable(false)]
		public GridModelRowColSizeIndexer RowHeights { get { return m_oModel.RowHeights; } }
		[Browsable(false)]
		public GridModelRowColOperations Rows { get { return m_oModel.Rows; } }
		[Browsable(false)]
		public GridModelRowColOperations Cols { get { return m_oModel.Cols; } }
		[Browsable(false)]
		public GridRowColHidden HideCols { get { return m_oModel.Cols.Hidden; } }
		[Browsable(false)]
		public GridRowColHidden HideRows { get { return m_oModel.Rows.Hidden; } }
		[Browsable(false)]
		public GridModelCoveredRanges CoveredRanges { get { return m_oModel.CoveredRanges; } }
		public GridRangeStyleCollection RangeStyles { get { return m_oModel.RangeStyles; } }
		public GridCellInfoCollection GridCells { get { return m_oModel.GridCells; } }
		public GridRangeInfoList BanneredRanges { get { return m_oModel.BanneredRanges; } }
		/// <summary>The widths of all columns; setting it gives the columns the widths it holds.</summary>
		public GridColWidthCollection ColWidthEntries
		{
			get { return new GridColWidthCollection(m_oModel); }
			set { foreach(GridColWidth oEntry in value) ColWidths[oEntry.Index] = oEntry.Size; }
		}
		public GridRowColEntriesCollection<GridRowHeight> RowHeightEntries { get { return m_oModel.RowHeightEntries; } }
		public GridRowColEntriesCollection<GridRowHidden> RowHiddenEntries { get { return m_oModel.RowHiddenEntries; } }
		public GridRowColEntriesCollection<GridColHidden> ColHiddenEntries { get { return m_oModel.ColHiddenEntries; } }
		public int RowCount { get { return m_oModel.RowCount; } set { m_oModel.RowCount = value; UpdateScrollBars(); } }
		public int ColCount { get { return m_oModel.ColCount; } set { int icOld = m_oModel.ColCount; m_oModel.ColCount = value; UpdateScrollBars(); RaiseColCountChanged(icOld, m_oModel.ColCount); } }
		public int DefaultColWidth { get { return ColWidths.DefaultSize; } set { ColWidths.DefaultSize = value; } }
		public int DefaultRowHeight { get { return RowHeights.DefaultSize; } set { RowHeights.DefaultSize = value; } }
		public bool IgnoreReadOnly { get { return m_oModel.IgnoreReadOnly; } set { m_oModel.IgnoreReadOnly = value; } }
		public bool ReadOnly { get { return m_oModel.ReadOnly; } set { m_oModel.ReadOnly = value; } }
		public GridScrollbarMode VScrollBehavior { get; set; }
		public GridScrollbarMode HScrollBehavior { get; set; }
		/// <summary>Whether the vertical scroll bar shows now (UpdateScrollBars works it out again).</summary>
		public bool VScroll { get { return m_oVScroll.Visible; } set { m_oVScroll.Visible = value; } }
		/// <summary>Whether the horizontal scroll bar shows now.</summary>
		public bool HScroll { get { return m_oHScroll.Visible; } set { m_oHScroll.Visible = value; } }
		public SelectionMode ListBoxSelectionMode { get; set; }
		public GridSelectionFlags AllowSelection { get; set; }
		public bool ThemesEnabled { get; set; }
		public bool HScrollPixel { get; set; }
		public bool VScrollPixel { get; set; }
		public bool HighlightFrozenLine { get; set; }
		public bool UseRightToLeftCompatibleTextBox { get; set; }

		/// <summary>The colour of the cell lines where a cell gives no border of its own.</summary>
		public Color GridLineColor
		{
			get { return m_oGridLineColor; }
			set
			{
				m_oGridLineColor = value;
				Invalidate();
			}
		}
		public bool VerticalScrollTips { get; set; }
		public bool WantTabKey { get; set; }
		public bool WantEnterKey { get; set; }
		public bool ExcelLikeCurrentCell { get; set; }
		public GridCellActivateAction ActivateCurrentCellBehavior { get; set; }
		public GridSerializeCellsBehavior SerializeCellsBehavior { get; set; }
		public GridClickedOnDisabledCellBehavior ClickedOnDisabledCellBehavior { get; set; }
		public GridResizeCellsBehavior ResizeColsBehavior { get; set; }
		internal bool ShowCurrentCellErrors { get; set; }
		public int TopRowIndex { get { return m_ixTopRow; } }
		public int LeftColIndex { get { return m_ixLeftCol; } }

		[Browsable(false)]
		public ToolTip CellToolTip
		{
			get
			{
				if(m_oToolTip == null)
					m_oToolTip = new GridCellToolTip();
				return m_oToolTip;
			}
		}

		public void ChangeCells(GridRangeInfo oRange, GridStyleInfo oStyle) { m_oModel.ChangeCells(oRange, oStyle); }
		public void ChangeCells(GridRangeInfo oRange, GridStyleInfo oStyle, Syncfusion.Styles.StyleModifyType eType) { m_oModel.ChangeCells(oRange, oStyle, eType); }

		public void BeginUpdate()
		{
			m_iUpdateDepth++;
			m_oModel.BeginUpdate();
		}

		public void EndUpdate(bool bInvalidate)
		{
			if(m_iUpdateDepth > 0)
				m_iUpdateDepth--;
			m_oModel.EndUpdate();
			if(bInvalidate)
				Invalidate();
		}

		public void EndUpdate() { EndUpdate(true); }

		/// <summary>Designer code sets the grid up between BeginInit and EndInit; it is drawn once after.</summary>
		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }

		public bool IsUpdating { get { return m_iUpdateDepth > 0; } }

		internal GridCellRendererBase GetCellRenderer(int ixRow, int ixCol)
		{
			GridCellModelBase oModel = CellModels[m_oModel[ixRow, ixCol].CellType] ?? CellModels["Static"];
			return oModel.GetRenderer(this);
		}

		private int FirstScrollRow { get { return Math.Max(1, Rows.FrozenCount + 1); } }
		private int FirstScrollCol { get { return Math.Max(1, Cols.FrozenCount + 1); } }

		/// <summary>The columns (or rows) on screen, in order: the frozen ones, then from the first scrolled one.</summary>
		private System.Collections.Generic.List<int> VisibleIndexes(bool bRows)
		{
			System.Collections.Generic.List<int> c = new System.Collections.Generic.List<int>();
			int icCount = bRows ? RowCount : ColCount;
			int ixFrozenEnd = bRows ? FirstScrollRow - 1 : FirstScrollCol - 1;
			GridRowColHidden oHidden = bRows ? HideRows : HideCols;
			for(int i = 0; i <= Math.Min(ixFrozenEnd, icCount); i++)
				if(!oHidden[i])
					c.Add(i);
			for(int i = Math.Max(ixFrozenEnd + 1, bRows ? m_ixTopRow : m_ixLeftCol); i <= icCount; i++)
				if(!oHidden[i])
					c.Add(i);
			return c;
		}

		private int ColLeft(int ixCol, out bool bVisible)
		{
			int x = 0;
			foreach(int c in VisibleIndexes(false))
			{
				if(c == ixCol)
				{
					bVisible = true;
					return x;
				}
				x += ColWidths[c];
			}
			bVisible = false;
			return x;
		}

		private int RowTop(int ixRow, out bool bVisible)
		{
			int y = 0;
			foreach(int r in VisibleIndexes(true))
			{
				if(r == ixRow)
				{
					bVisible = true;
					return y;
				}
				y += RowHeights[r];
			}
			bVisible = false;
			return y;
		}

		/// <summary>The client rectangle of a range (a covered cell's whole range).</summary>
		public Rectangle RangeInfoToRectangle(GridRangeInfo oRange)
		{
			if(oRange.IsEmpty)
				return Rectangle.Empty;
			GridRangeInfo r = oRange.ExpandRange(0, 0, RowCount, ColCount);
			if(r.IsEmpty)
				return Rectangle.Empty;
			if(r.Top == r.Bottom && r.Left == r.Right)
			{
				GridRangeInfo oCovered = CoveredRanges.Find(r.Top, r.Left);
				if(oCovered != null)
					r = oCovered;
			}
			bool bV;
			int x = ColLeft(r.Left, out bV);
			int y = RowTop(r.Top, out bV);
			int w = 0, h = 0;
			for(int c = r.Left; c <= r.Right; c++)
				if(!HideCols[c])
					w += ColWidths[c];
			for(int ixR = r.Top; ixR <= r.Bottom; ixR++)
				if(!HideRows[ixR])
					h += RowHeights[ixR];
			return new Rectangle(x, y, w, h);
		}

		public bool PointToRowCol(Point pt, out int ixRow, out int ixCol)
		{
			ixRow = ixCol = -1;
			int y = 0;
			foreach(int r in VisibleIndexes(true))
			{
				if(pt.Y >= y && pt.Y < y + RowHeights[r])
				{
					ixRow = r;
					break;
				}
				y += RowHeights[r];
			}
			int x = 0;
			foreach(int c in VisibleIndexes(false))
			{
				if(pt.X >= x && pt.X < x + ColWidths[c])
				{
					ixCol = c;
					break;
				}
				x += ColWidths[c];
			}
			if(ixRow < 0 || ixCol < 0)
			{
				ixRow = ixCol = -1;
				return false;
			}
			GridRangeInfo oCovered = CoveredRanges.Find(ixRow, ixCol);
			if(oCovered != null)
			{
				ixRow = oCovered.Top;
				ixCol = oCovered.Left;
			}
			return true;
		}

		public bool PointToRowCol(Point pt, out int ixRow, out int ixCol, int iTolerance)
		{
			return PointToRowCol(pt, out ixRow, out ixCol);
		}

		public void ScrollCellInView(GridRangeInfo oRange)
		{
			if(oRange.IsEmpty)
				return;
			ScrollCellInView(oRange.IsCols ? m_ixTopRow : oRange.Top, oRange.IsRows ? m_ixLeftCol : oRange.Left);
		}

		public void ScrollCellInView(int ixRow, int ixCol)
		{
			if(ixRow >= FirstScrollRow && ixRow < m_ixTopRow)
				m_ixTopRow = ixRow;
			else if(ixRow >= FirstScrollRow)
			{
				while(m_ixTopRow < ixRow && RowHeights.GetTotal(0, FirstScrollRow - 1) + RowHeights.GetTotal(m_ixTopRow, ixRow) > ViewHeight)
					m_ixTopRow++;
			}
			if(ixCol >= FirstScrollCol && ixCol < m_ixLeftCol)
				m_ixLeftCol = ixCol;
			else if(ixCol >= FirstScrollCol)
			{
				while(m_ixLeftCol < ixCol && ColWidths.GetTotal(0, FirstScrollCol - 1) + ColWidths.GetTotal(m_ixLeftCol, ixCol) > ViewWidth)
					m_ixLeftCol++;
			}
			UpdateScrollBars();
			Invalidate();
		}

		private int ViewHeight { get { return ClientSize.Height - (m_oHScroll.Visible ? m_oHScroll.Height : 0); } }
		private int ViewWidth { get { return ClientSize.Width - (m_oVScroll.Visible ? m_oVScroll.Width : 0); } }

		public void UpdateScrollBars()
		{
			if(IsDisposed)
				return;
			bool bV = VScrollBehavior != GridScrollbarMode.Disabled && RowHeights.GetTotal(0, RowCount) > ClientSize.Height;
			bool bH = HScrollBehavior != GridScrollbarMode.Disabled && ColWidths.GetTotal(0, ColCount) > ClientSize.Width - (bV ? m_oVScroll.Width : 0);
			m_oVScroll.Visible = bV;
			m_oHScroll.Visible = bH;
			if(bV)
			{
				m_oVScroll.Bounds = new Rectangle(ClientSize.Width - m_oVScroll.Width, 0, m_oVScroll.Width, ClientSize.Height - (bH ? m_oHScroll.Height : 0));
				m_oVScroll.Minimum = FirstScrollRow;
				// the last top row is the one that still fills the view down to the last row
				int ixMaxTop = Math.Max(FirstScrollRow, RowCount);
				while(ixMaxTop > FirstScrollRow && RowHeights.GetTotal(0, FirstScrollRow - 1) + RowHeights.GetTotal(ixMaxTop - 1, RowCount) <= ViewHeight)
					ixMaxTop--;
				m_oVScroll.Maximum = ixMaxTop;
				m_oVScroll.LargeChange = 1;
				m_oVScroll.Value = Math.Max(m_oVScroll.Minimum, Math.Min(m_ixTopRow, m_oVScroll.Maximum));
			}
			else
				m_ixTopRow = FirstScrollRow;
			if(bH)
			{
				m_oHScroll.Bounds = new Rectangle(0, ClientSize.Height - m_oHScroll.Height, ClientSize.Width - (bV ? m_oVScroll.Width : 0), m_oHScroll.Height);
				m_oHScroll.Minimum = FirstScrollCol;
				m_oHScroll.Maximum = Math.Max(FirstScrollCol, ColCount);
				m_oHScroll.LargeChange = 1;
				m_oHScroll.Value = Math.Max(m_oHScroll.Minimum, Math.Min(m_ixLeftCol, m_oHScroll.Maximum));
			}
			else
				m_ixLeftCol = FirstScrollCol;
		}

		internal void OnModelSizeChanged(bool bRows, int ix)
		{
			if(!bRows)
				OnColWidthsChanged(new GridRowColSizeChangedEventArgs(GridRangeInfo.Col(ix)));
			else
				RaiseRowHeightsChanged(ix);
			Invalidate();
		}

		private void MoveEditControl()
		{
			if(m_oCurrentCell.IsEditing)
				m_oCurrentCell.Renderer.Control.Bounds = Rectangle.Inflate(RangeInfoToRectangle(GridRangeInfo.Cell(m_oCurrentCell.RowIndex, m_oCurrentCell.ColIndex)), -2, -2);
		}
		#endregion

		#region Drawing
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(m_iUpdateDepth > 0)
				return;
			// Every scroll ends in a repaint, so a changed top row is told of here.
			if(m_ixTopRow != m_ixToldTopRow)
			{
				int ixOld = m_ixToldTopRow;
				m_ixToldTopRow = m_ixTopRow;
				if(TopRowChanged != null)
					TopRowChanged(this, new GridRowColIndexChangedEventArgs(ixOld, m_ixTopRow));
			}
			DrawGrid(pe.Graphics, true);
			base.OnPaint(pe);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBars();
		}

		private Rectangle m_oGridBounds = Rectangle.Empty;

		/// <summary>The area the cells are drawn in; empty for the client area.</summary>
		[Browsable(false)]
		public Rectangle GridBounds
		{
			get { return m_oGridBounds.IsEmpty ? ClientRectangle : m_oGridBounds; }
			set { m_oGridBounds = value; }
		}

		public void DrawGrid(Graphics g)
		{
			DrawGrid(g, false);
		}

		/// <summary>Draws the visible cells into g.</summary>
		public void DrawGrid(Graphics g, bool bClip)
		{
			Rectangle rArea = GridBounds;
			using(SolidBrush b = new SolidBrush(Properties.BackgroundColor))
				g.FillRectangle(b, rArea);
			System.Collections.Generic.List<int> cRows = VisibleIndexes(true);
			System.Collections.Generic.List<int> cCols = VisibleIndexes(false);
			System.Collections.Generic.List<Control> cWasHosted = m_cHosted;
			m_cHosted = new System.Collections.Generic.List<Control>();
			int y = 0;
			foreach(int r in cRows)
			{
				if(y > rArea.Bottom)
					break;
				int x = 0;
				foreach(int c in cCols)
				{
					if(x > rArea.Right)
						break;
					GridRangeInfo oCovered = CoveredRanges.Find(r, c);
					if(oCovered == null || (oCovered.Top == r && oCovered.Left == c) || (r == cRows[0] && c == cCols[0]))
					{
						Rectangle rCell = oCovered == null ? new Rectangle(x, y, ColWidths[c], RowHeights[r]) : RangeInfoToRectangle(GridRangeInfo.Cell(r, c));
						DrawCell(g, rCell, oCovered == null ? r : oCovered.Top, oCovered == null ? c : oCovered.Left);
					}
					x += ColWidths[c];
				}
				y += RowHeights[r];
			}
			// A control no drawn cell holds now (its cell gone, given a new control, or out of view) leaves the grid.
			foreach(Control c in cWasHosted)
				if(!m_cHosted.Contains(c))
					Controls.Remove(c);
			if(m_oCurrentCell.IsActive)
			{
				Rectangle rCur = RangeInfoToRectangle(GridRangeInfo.Cell(m_oCurrentCell.RowIndex, m_oCurrentCell.ColIndex));
				GridDrawCurrentCellBorderEventArgs e = new GridDrawCurrentCellBorderEventArgs(g, rCur);
				OnDrawCurrentCellBorder(e);
				if(!e.Cancel)
					using(Pen p = new Pen(SystemColors.Highlight, 2))
						g.DrawRectangle(p, rCur.X + 1, rCur.Y + 1, rCur.Width - 2, rCur.Height - 2);
			}
		}

		private void DrawCell(Graphics g, Rectangle r, int ixRow, int ixCol)
		{
			if(r.Width <= 0 || r.Height <= 0)
				return;
			GridStyleInfo oSI = m_oModel[ixRow, ixCol];
			if(!oSI.BackColor.IsEmpty)
				using(SolidBrush b = new SolidBrush(oSI.BackColor))
					g.FillRectangle(b, r);
			else
				oSI.Interior.Fill(g, r);
			if(oSI.BackgroundImage != null)
				g.DrawImage(oSI.BackgroundImage, r.Right - oSI.BackgroundImage.Width - 1, r.Top + 1, oSI.BackgroundImage.Width, oSI.BackgroundImage.Height);
			if(oSI.CellAppearance == GridCellAppearance.Raised)
				ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
			bool bEditing = m_oCurrentCell.IsEditing && m_oCurrentCell.RowIndex == ixRow && m_oCurrentCell.ColIndex == ixCol;
			GridCellRendererBase oRenderer = GetCellRenderer(ixRow, ixCol);
			if(oSI.Control != null)
			{
				if(oSI.Control.Parent != this)
					Controls.Add(oSI.Control);
				m_cHosted.Add(oSI.Control);
				oSI.Control.Bounds = Rectangle.Inflate(r, -1, -1);
				oSI.Control.Visible = true;
			}
			else if(!bEditing)
				oRenderer.OnDraw(g, r, ixRow, ixCol, oSI);
			DrawBorders(g, r, oSI);
			if(m_oSelections.Contains(ixRow, ixCol) && !m_bPrinting)
				using(SolidBrush b = new SolidBrush(m_oAlphaBlendSelectionColor))
					g.FillRectangle(b, r);
		}

		private void DrawBorders(Graphics g, Rectangle r, GridStyleInfo oSI)
		{
			GridBordersInfo oB = oSI.ResolveBorders();
			DrawBorder(g, oB.Right ?? new GridBorder(GridBorderStyle.Solid, m_oGridLineColor, GridBorderWeight.Thin), r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			DrawBorder(g, oB.Bottom ?? new GridBorder(GridBorderStyle.Solid, m_oGridLineColor, GridBorderWeight.Thin), r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
			if(oB.Left != null)
				DrawBorder(g, oB.Left, r.Left, r.Top, r.Left, r.Bottom - 1);
			if(oB.Top != null)
				DrawBorder(g, oB.Top, r.Left, r.Top, r.Right - 1, r.Top);
		}

		private static void DrawBorder(Graphics g, GridBorder oBorder, int x1, int y1, int x2, int y2)
		{
			if(oBorder.Style == GridBorderStyle.None)
				return;
			using(Pen p = new Pen(oBorder.Color, oBorder.Width))
			{
				switch(oBorder.Style)
				{
					case GridBorderStyle.Dotted: p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
					case GridBorderStyle.Dashed: p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
					case GridBorderStyle.DashDot: p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
					case GridBorderStyle.DashDotDot: p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
				}
				g.DrawLine(p, x1, y1, x2, y2);
			}
		}
		#endregion

		#region Mouse and keyboard
		private int m_ixResizingCol = -1;
		private int m_iResizeStartX;
		private int m_iResizeStartWidth;

		/// <summary>
		/// The column whose right edge is under the point, when the point is on a header cell and
		/// the grid lets columns be sized; -1 otherwise.
		/// </summary>
		private int ColumnEdgeAt(Point pt)
		{
			if(ResizeColsBehavior == GridResizeCellsBehavior.None)
				return -1;
			int r, c;
			if(!PointToRowCol(pt, out r, out c))
				return -1;
			GridStyleInfo oSI = m_oModel[r, c];
			string sBase = oSI.BaseStyle ?? m_oModel.DefaultBaseStyleName(r, c) ?? string.Empty;
			if(!AllowColumnResizeUsingCellBoundaries && r != 0 && oSI.CellType != "Header" && sBase.IndexOf("Header", StringComparison.OrdinalIgnoreCase) < 0)
				return -1;
			int x = 0;
			foreach(int ixCol in VisibleIndexes(false))
			{
				x += ColWidths[ixCol];
				if(Math.Abs(pt.X - x) <= 3)
					return ixCol;
			}
			return -1;
		}

		/// <summary>The width that shows the widest text of the column.</summary>
		private int FittingWidth(int ixCol)
		{
			int iWidth = 0;
			using(Graphics g = CreateGraphics())
			{
				for(int r = 0; r <= RowCount; r++)
				{
					if(HideRows[r])
						continue;
					GridStyleInfo oSI = m_oModel[r, ixCol];
					string sText = oSI.FormattedText;
					if(string.IsNullOrEmpty(sText))
						continue;
					using(Font f = oSI.ResolveFont(Font))
						iWidth = Math.Max(iWidth, (int)Math.Ceiling(g.MeasureString(sText, f).Width));
				}
			}
			return iWidth + 8;
		}

		private bool ResizeColumn(int ixCol, Point pt, int iWidth, GridResizeCellsReason eReason)
		{
			GridResizingColumnsEventArgs e = new GridResizingColumnsEventArgs(GridRangeInfo.Col(ixCol), pt, iWidth, eReason);
			OnResizingColumns(e);
			if(e.Cancel || !ColWidthChanging(ixCol, Math.Max(0, iWidth)))
				return false;
			ColWidths[ixCol] = Math.Max(0, iWidth);
			UpdateScrollBars();
			return true;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(m_ixResizingCol < 0)
				return;
			int ixCol = m_ixResizingCol;
			m_ixResizingCol = -1;
			Capture = false;
			ResizeColumn(ixCol, e.Location, m_iResizeStartWidth + e.X - m_iResizeStartX, GridResizeCellsReason.MouseUp);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int ixEdge = e.Button == MouseButtons.Left ? ColumnEdgeAt(e.Location) : -1;
			if(ixEdge >= 0)
			{
				if(e.Clicks == 2)
				{
					ResizeColumn(ixEdge, e.Location, FittingWidth(ixEdge), GridResizeCellsReason.DoubleClick);
					return;
				}
				m_ixResizingCol = ixEdge;
				m_iResizeStartX = e.X;
				m_iResizeStartWidth = ColWidths[ixEdge];
				Capture = true;
				return;
			}
			int r, c;
			if(!PointToRowCol(e.Location, out r, out c))
				return;
			GridStyleInfo oSI = m_oModel[r, c];
			if(!oSI.Enabled && ClickedOnDisabledCellBehavior == GridClickedOnDisabledCellBehavior.FreezeSelectionAndCurrentCell)
				return;
			bool bRefused = false;
			if(e.Button == MouseButtons.Left && r > 0 && c > 0)
				m_oCurrentCell.WhileMovingTo(r, c, () => bRefused = !SelectByClick(r, c, e));
			if(e.Button != MouseButtons.Left || bRefused)
				return;
			if(!m_oCurrentCell.MoveTo(r, c))
				return;
			GridCellRendererBase oRenderer = GetCellRenderer(r, c);
			Rectangle rCell = RangeInfoToRectangle(GridRangeInfo.Cell(r, c));
			if(oRenderer is GridCheckBoxCellRenderer)
			{
				GridCellClickEventArgs eCB = new GridCellClickEventArgs(r, c, e);
				OnCheckBoxClick(eCB);
				if(!eCB.Cancel && oSI.Enabled && !oSI.ReadOnly && !ReadOnly)
				{
					oSI.CellValue = GridCheckBoxCellRenderer.Toggled(oSI);
					RaiseCurrentCellChanged();
				}
				return;
			}
			int ixButton = oRenderer.HitTestButton(rCell, e.Location);
			if(ixButton >= 0 && oSI.Enabled)
			{
				if(oRenderer is GridComboBoxCellRenderer)
				{
					m_oCurrentCell.BeginEdit();
					ComboBox oCombo = oRenderer.Control as ComboBox;
					if(oCombo != null && oCombo.Enabled)
						oCombo.DroppedDown = true;
					return;
				}
				if(oRenderer.CanEdit)
					m_oCurrentCell.BeginEdit();
				oRenderer.RaiseButtonClicked(r, c, ixButton);
				return;
			}
			if(ActivateCurrentCellBehavior != GridCellActivateAction.None && ActivateCurrentCellBehavior != GridCellActivateAction.DblClickOnCell)
				m_oCurrentCell.BeginEdit();
		}

		/// <summary>
		/// A click selects the row in row selection (list box) mode, added to the others with Ctrl
		/// when several may be selected; in cell mode it only clears the selection, the clicked
		/// cell becoming the current cell. As in the library, the list box mode's selection comes
		/// as a MouseClick while the current cell moves to the clicked cell (a grid may refuse it,
		/// e.g. for a header row). The current cell moves before the selection changes, as in the
		/// library, so a handler of the change finds it on the clicked row; false when it may not move.
		/// </summary>
		private bool SelectByClick(int r, int c, MouseEventArgs e)
		{
			bool bRows = (AllowSelection & GridSelectionFlags.Row) != 0 && (AllowSelection & GridSelectionFlags.Cell) == 0;
			GridRangeInfo oRange = bRows ? GridRangeInfo.Row(r) : GridRangeInfo.Empty;
			GridSelectionChangingEventArgs eChanging = new GridSelectionChangingEventArgs(oRange, GridRangeInfo.Cell(r, c), bRows ? GridSelectionReason.MouseClick : GridSelectionReason.MouseDown);
			OnSelectionChanging(eChanging);
			if(eChanging.Cancel)
				return true;
			if(!m_oCurrentCell.MoveTo(r, c))
				return false;
			bool bAdd = bRows && (ModifierKeys & Keys.Control) != 0 && (AllowSelection & GridSelectionFlags.Multiple) != 0;
			if(!bAdd)
				m_oSelections.Ranges.Clear();
			if(bRows)
			{
				m_oSelections.Ranges.Remove(oRange);
				m_oSelections.Ranges.Add(oRange);
			}
			Invalidate();
			RaiseSelectionChanged(new GridSelectionChangedEventArgs(oRange, eChanging.Reason));
			return true;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int r, c;
			if(!PointToRowCol(e.Location, out r, out c))
				return;
			GridCellRendererBase oRenderer = GetCellRenderer(r, c);
			if(oRenderer is GridCheckBoxCellRenderer && e.Button == MouseButtons.Left)
				return;
			if(e.Button == MouseButtons.Left && oRenderer.HitTestButton(RangeInfoToRectangle(GridRangeInfo.Cell(r, c)), e.Location) >= 0)
				return;
			OnCellClick(new GridCellClickEventArgs(r, c, e));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int r, c;
			if(PointToRowCol(e.Location, out r, out c))
			{
				if(CellDoubleClick != null)
					CellDoubleClick(this, new GridCellClickEventArgs(r, c, e));
				if(ActivateCurrentCellBehavior == GridCellActivateAction.DblClickOnCell && m_oCurrentCell.RowIndex == r && m_oCurrentCell.ColIndex == c)
					m_oCurrentCell.BeginEdit();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Cursor = m_ixResizingCol >= 0 || ColumnEdgeAt(e.Location) >= 0 ? Cursors.VSplit : Cursors.Default;
			int r, c;
			if(m_oToolTip == null || !PointToRowCol(e.Location, out r, out c) || (r == m_ixTipRow && c == m_ixTipCol))
				return;
			m_ixTipRow = r;
			m_ixTipCol = c;
			m_oToolTip.SetToolTip(this, m_oModel[r, c].CellTipText);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if(!m_oVScroll.Visible)
				return;
			m_ixTopRow = Math.Max(m_oVScroll.Minimum, Math.Min(m_oVScroll.Maximum, m_ixTopRow - Math.Sign(e.Delta) * 3));
			m_oVScroll.Value = m_ixTopRow;
			MoveEditControl();
			Invalidate();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys k = keyData & Keys.KeyCode;
			if(k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || (k == Keys.Tab && WantTabKey) || (k == Keys.Enter && WantEnterKey))
				return true;
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if(e.Handled || !m_oCurrentCell.IsActive)
				return;
			if(e.Control && e.KeyCode == Keys.C) { m_oCutPaste.Copy(); e.Handled = true; return; }
			if(e.Control && e.KeyCode == Keys.V) { m_oCutPaste.Paste(); e.Handled = true; return; }
			if(e.Control && e.KeyCode == Keys.X) { m_oCutPaste.Cut(); e.Handled = true; return; }
			switch(e.KeyCode)
			{
				case Keys.Up: MoveCurrentCellBy(-1, 0); e.Handled = true; break;
				case Keys.Down: MoveCurrentCellBy(1, 0); e.Handled = true; break;
				case Keys.Left: MoveCurrentCellBy(0, -1); e.Handled = true; break;
				case Keys.Right: MoveCurrentCellBy(0, 1); e.Handled = true; break;
				case Keys.Tab: MoveCurrentCellBy(0, e.Shift ? -1 : 1); e.Handled = true; break;
				case Keys.Enter:
					// Enter moves the current cell where the model's options say; with none it starts the edit.
					switch(m_oModel.Options.EnterKeyBehavior)
					{
						case GridDirectionType.Down: MoveCurrentCellBy(1, 0); break;
						case GridDirectionType.Up: MoveCurrentCellBy(-1, 0); break;
						case GridDirectionType.Right: case GridDirectionType.Forward: MoveCurrentCellBy(0, 1); break;
						case GridDirectionType.Left: case GridDirectionType.Back: MoveCurrentCellBy(0, -1); break;
						default: m_oCurrentCell.BeginEdit(); break;
					}
					e.Handled = true;
					break;
				case Keys.F2: m_oCurrentCell.BeginEdit(); e.Handled = true; break;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// Typing on a current cell that is not in edit starts the edit with the typed character.
			if(e.Handled || !m_oCurrentCell.IsActive || m_oCurrentCell.IsEditing || char.IsControl(e.KeyChar))
				return;
			OnCurrentCellKeyPress(e);
			if(e.Handled)
				return;
			m_oCurrentCell.BeginEdit();
			GridTextBoxCellRenderer oTB = m_oCurrentCell.Renderer as GridTextBoxCellRenderer;
			if(oTB != null && m_oCurrentCell.IsEditing)
			{
				oTB.TextBoxText = e.KeyChar.ToString();
				e.Handled = true;
			}
		}

		internal void MoveCurrentCellBy(int iRows, int iCols)
		{
			int r = Math.Max(1, m_oCurrentCell.RowIndex), c = Math.Max(1, m_oCurrentCell.ColIndex);
			do { r += iRows; } while(iRows != 0 && r > 0 && r <= RowCount && HideRows[r]);
			do { c += iCols; } while(iCols != 0 && c > 0 && c <= ColCount && HideCols[c]);
			if(r < 1 || r > RowCount || c < 1 || c > ColCount)
				return;
			GridDirectionType eDirection = iRows > 0 || iCols > 0 ? GridDirectionType.Forward : GridDirectionType.Back;
			if(!QueryNextCell(eDirection, ref r, ref c) || r < 1 || r > RowCount || c < 1 || c > ColCount)
				return;
			if(m_oCurrentCell.MoveTo(r, c))
				ScrollCellInView(r, c);
		}
		#endregion

		#region Events and their virtual raisers
		public event GridCurrentCellActivatingEventHandler CurrentCellActivating;
		public event EventHandler CurrentCellActivated;
		public event GridCurrentCellValidateStringEventHandler CurrentCellValidateString;
		public event CancelEventHandler CurrentCellValidating;
		public event EventHandler CurrentCellValidated;
		public event CancelEventHandler CurrentCellAcceptedChanges;
		public event CancelEventHandler CurrentCellDeactivating;
		public event GridCurrentCellDeactivatedEventHandler CurrentCellDeactivated;
		public event EventHandler CurrentCellChanged;
		public event GridCellClickEventHandler CellClick;
		public event GridCellClickEventHandler CellDoubleClick;
		public event GridCellClickEventHandler CheckBoxClick;
		public event GridCellButtonClickedEventHandler CellButtonClicked;
		public event GridCellPushButtonClickEventHandler PushButtonClick;
		public event GridRowColIndexChangedEventHandler TopRowChanged;
		public event GridCurrentCellShowingDropDownEventHandler CurrentCellShowingDropDown;
		public event PopupClosedEventHandler CurrentCellCloseDropDown;
		public event GridCutPasteEventHandler ClipboardCut;
		public event GridCutPasteEventHandler ClipboardCopy;
		public event GridCutPasteEventHandler ClipboardPaste;
		public event GridQueryCellInfoEventHandler QueryCellInfo
		{
			add { m_oModel.QueryCellInfo += value; }
			remove { m_oModel.QueryCellInfo -= value; }
		}
		public event GridSaveCellInfoEventHandler SaveCellInfo
		{
			add { m_oModel.SaveCellInfo += value; }
			remove { m_oModel.SaveCellInfo -= value; }
		}

		internal void RaiseCurrentCellActivating(GridCurrentCellActivatingEventArgs e)
		{
			if(CurrentCellActivating != null)
				CurrentCellActivating(this, e);
		}

		internal bool RaiseCurrentCellValidateString(string sText)
		{
			GridCurrentCellValidateStringEventArgs e = new GridCurrentCellValidateStringEventArgs(sText);
			if(CurrentCellValidateString != null)
				CurrentCellValidateString(this, e);
			return !e.Cancel;
		}

		internal void RaiseCurrentCellValidating(CancelEventArgs e) { OnCurrentCellValidating(e); }
		internal void RaiseCurrentCellValidated() { OnCurrentCellValidated(EventArgs.Empty); }
		internal void RaiseCurrentCellAcceptedChanges(CancelEventArgs e) { OnCurrentCellAcceptedChanges(e); }

		internal void RaiseCurrentCellDeactivating(CancelEventArgs e)
		{
			if(CurrentCellDeactivating != null)
				CurrentCellDeactivating(this, e);
		}

		internal void RaiseCurrentCellDeactivated(GridCurrentCellDeactivatedEventArgs e) { OnCurrentCellDeactivated(e); }

		internal void RaiseCurrentCellChanged()
		{
			if(CurrentCellChanged != null)
				CurrentCellChanged(this, EventArgs.Empty);
		}

		internal void RaiseCellButtonClicked(int ixRow, int ixCol, int ixButton)
		{
			if(CellButtonClicked != null)
				CellButtonClicked(this, new GridCellButtonClickedEventArgs(ixRow, ixCol, ixButton));
			if(PushButtonClick != null && GetCellRenderer(ixRow, ixCol) is GridPushButtonCellRenderer)
			{
				Point pt = PointToClient(MousePosition);
				PushButtonClick(this, new GridCellPushButtonClickEventArgs(ixRow, ixCol, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0)));
			}
		}

		internal void RaiseCurrentCellShowingDropDown(GridCurrentCellShowingDropDownEventArgs e) { OnCurrentCellShowingDropDown(e); }

		internal void RaiseCurrentCellCloseDropDown(PopupCloseType eType)
		{
			if(CurrentCellCloseDropDown != null)
				CurrentCellCloseDropDown(this, new PopupClosedEventArgs(eType));
		}

		internal void RaiseClipboardCut(GridCutPasteEventArgs e) { if(ClipboardCut != null) ClipboardCut(this, e); }
		internal void RaiseClipboardCopy(GridCutPasteEventArgs e) { if(ClipboardCopy != null) ClipboardCopy(this, e); }
		internal void RaiseClipboardPaste(GridCutPasteEventArgs e) { m_oModel.RaiseClipboardPaste(e); if(ClipboardPaste != null) ClipboardPaste(this, e); }
		internal void RaisePasteCellText(GridPasteCellTextEventArgs e) { OnPasteCellText(e); }
		internal void RaiseSelectionChanged(GridSelectionChangedEventArgs e) { OnSelectionChanged(e); }
		internal void RaiseCurrentCellControlGotFocus(Control c) { OnCurrentCellControlGotFocus(new ControlEventArgs(c)); }
		internal void RaiseCurrentCellControlLostFocus(Control c)
		{
			OnCurrentCellControlLostFocus(new ControlEventArgs(c));
			if(!ContainsFocus)
				OnLostFocus(EventArgs.Empty);
		}

		/// <summary>
		/// As in the library, the grid and its current cell's edit control hold the focus as one: the grid's
		/// LostFocus comes when the focus leaves both, not when the edit control takes it.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			if(ContainsFocus)
				return;
			base.OnLostFocus(e);
		}

		protected virtual void OnCurrentCellValidating(CancelEventArgs e)
		{
			if(CurrentCellValidating != null)
				CurrentCellValidating(this, e);
		}

		protected virtual void OnCurrentCellValidated(EventArgs e)
		{
			if(CurrentCellValidated != null)
				CurrentCellValidated(this, e);
		}

		protected virtual void OnCurrentCellAcceptedChanges(CancelEventArgs e)
		{
			if(CurrentCellAcceptedChanges != null)
				CurrentCellAcceptedChanges(this, e);
		}

		protected virtual void OnCurrentCellDeactivated(GridCurrentCellDeactivatedEventArgs e)
		{
			if(CurrentCellDeactivated != null)
				CurrentCellDeactivated(this, e);
		}

		protected virtual void OnCellClick(GridCellClickEventArgs e)
		{
			if(CellClick != null)
				CellClick(this, e);
		}

		protected virtual void OnCheckBoxClick(GridCellClickEventArgs e)
		{
			if(CheckBoxClick != null)
				CheckBoxClick(this, e);
		}

		protected virtual void OnCurrentCellShowingDropDown(GridCurrentCellShowingDropDownEventArgs e)
		{
			if(CurrentCellShowingDropDown != null)
				CurrentCellShowingDropDown(this, e);
		}

		protected virtual void OnColWidthsChanged(GridRowColSizeChangedEventArgs e) { RaiseColWidthsChangedEvent(e); }
		protected virtual void OnResizingColumns(GridResizingColumnsEventArgs e) { RaiseResizingColumnsEvent(e); }
		protected virtual void OnResizingRows(GridResizingRowsEventArgs e) { RaiseResizingRowsEvent(e); }
		protected virtual void OnPasteCellText(GridPasteCellTextEventArgs e) { }
		protected virtual void OnSelectionChanging(GridSelectionChangingEventArgs e) { RaiseSelectionChangingEvent(e); }
		protected virtual void OnSelectionChanged(GridSelectionChangedEventArgs e) { RaiseSelectionChangedEvent(e); }
		protected virtual void OnDrawCurrentCellBorder(GridDrawCurrentCellBorderEventArgs e) { }
		protected virtual void OnCurrentCellControlKeyMessage(GridCurrentCellControlKeyMessageEventArgs e) { }
		protected virtual void OnCurrentCellControlGotFocus(ControlEventArgs e) { }
		protected virtual void OnCurrentCellControlLostFocus(ControlEventArgs e) { }

		public event KeyEventHandler CurrentCellKeyDown;

		public virtual void OnCurrentCellKeyDown(KeyEventArgs e)
		{
			if(CurrentCellKeyDown != null)
				CurrentCellKeyDown(this, e);
		}

		public virtual void OnCurrentCellKeyPress(KeyPressEventArgs e)
		{
			if(m_oCurrentCell.Renderer != null && !e.Handled)
				m_oCurrentCell.Renderer.RaiseKeyPress(e);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if(disposing && m_oToolTip != null)
				m_oToolTip.Dispose();
			base.Dispose(disposing);
		}
	}

	public class GridControl : GridControlBase
	{
		/// <summary>The style of a cell; changes made to it apply to the cell.</summary>
		public GridStyleInfo this[int ixRow, int ixCol]
		{
			get { return Model[ixRow, ixCol]; }
		}
	}
}
