// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the current cell, its activation, editing and the
// write-back of an edit; the selections; cut and paste.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridCurrentCell
	{
		private readonly GridControlBase m_oGrid;
		private int m_ixRow = -1, m_ixCol = -1;
		private GridCellRendererBase m_oRenderer;
		private bool m_bDeactivating;

		internal GridCurrentCell(GridControlBase oGrid)
		{
			m_oGrid = oGrid;
		}

		public GridControlBase Grid { get { return m_oGrid; } }
		public int RowIndex { get { return m_ixRow; } }
		public int ColIndex { get { return m_ixCol; } }
		public bool IsActive { get { return m_ixRow >= 0 && m_ixCol >= 0 && m_oRenderer != null; } }
		public bool HasCurrentCell { get { return m_ixRow >= 0 && m_ixCol >= 0; } }
		public bool IsEditing { get { return IsActive && m_oRenderer.Control != null; } }
		public bool IsModified { get; internal set; }
		public bool IsInMoveTo { get; private set; }
		/// <summary>Whether the text in the cell's editor would pass validation (true when nothing is being edited).</summary>
		public bool IsValid { get { return !IsEditing || (m_oRenderer.ValidateString(m_oRenderer.ControlText) && IsInValidateRange(m_oRenderer.ControlText)); } }
		public int MoveToRowIndex { get; private set; }
		public int MoveToColIndex { get; private set; }
		public string ErrorMessage { get; set; }
		public GridCellRendererBase Renderer { get { return m_oRenderer; } }

		/// <summary>Moves the current cell; SetFocus also gives the grid the focus, ForceRefresh redraws it.</summary>
		public bool MoveTo(int ixRow, int ixCol, GridSetCurrentCellOptions eOptions)
		{
			bool bMoved = MoveTo(ixRow, ixCol);
			if(bMoved && (eOptions & GridSetCurrentCellOptions.SetFocus) != 0)
				m_oGrid.Focus();
			if((eOptions & GridSetCurrentCellOptions.ForceRefresh) != 0)
				m_oGrid.Refresh();
			return bMoved;
		}

		public bool MoveTo(int ixRow, int ixCol)
		{
			if(ixRow == m_ixRow && ixCol == m_ixCol && IsActive)
				return true;
			IsInMoveTo = true;
			MoveToRowIndex = ixRow;
			MoveToColIndex = ixCol;
			try
			{
				if(IsActive && !Deactivate(false))
					return false;
				if(ixRow < 0 || ixCol < 0 || ixRow > m_oGrid.RowCount || ixCol > m_oGrid.ColCount)
				{
					m_ixRow = m_ixCol = -1;
					return true;
				}
				return Activate(ixRow, ixCol);
			}
			finally
			{
				IsInMoveTo = false;
			}
		}

		/// <summary>Runs oAction as part of a move to the cell (IsInMoveTo, MoveToRowIndex and MoveToColIndex tell it).</summary>
		internal void WhileMovingTo(int ixRow, int ixCol, Action oAction)
		{
			IsInMoveTo = true;
			MoveToRowIndex = ixRow;
			MoveToColIndex = ixCol;
			try
			{
				oAction();
			}
			finally
			{
				IsInMoveTo = false;
			}
		}

		private bool Activate(int ixRow, int ixCol)
		{
			GridCurrentCellActivatingEventArgs e = new GridCurrentCellActivatingEventArgs(ixRow, ixCol);
			m_oGrid.RaiseCurrentCellActivating(e);
			if(e.Cancel)
				return false;
			m_ixRow = ixRow;
			m_ixCol = ixCol;
			m_oRenderer = m_oGrid.GetCellRenderer(ixRow, ixCol);
			m_oRenderer.Initialize(ixRow, ixCol);
			IsModified = false;
			ErrorMessage = null;
			m_oGrid.Invalidate();
			m_oGrid.RaiseCurrentCellMoved(ixRow, ixCol);
			return true;
		}

		/// <summary>Shows the cell's edit control, when the cell edits and is neither read-only nor disabled.</summary>
		public void BeginEdit()
		{
			if(!IsActive || IsEditing || !m_oRenderer.CanEdit)
				return;
			GridStyleInfo oSI = m_oGrid.Model[m_ixRow, m_ixCol];
			if(!oSI.Enabled)
				return;
			m_oRenderer.ShowControl(m_oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(m_ixRow, m_ixCol)));
		}

		/// <summary>Validates the edit and writes it into the cell; false (and the cell stays in edit) when refused.</summary>
		public bool ConfirmChanges()
		{
			if(!IsActive || !IsModified)
				return true;
			CancelEventArgs e = new CancelEventArgs();
			m_oGrid.RaiseCurrentCellValidating(e);
			if(e.Cancel)
				return false;
			if(IsEditing && !m_oRenderer.ValidateString(m_oRenderer.ControlText))
				return false;
			if(IsEditing && !IsInValidateRange(m_oRenderer.ControlText))
				return false;
			m_oGrid.RaiseCurrentCellValidated();
			if(!m_oRenderer.SaveChanges())
				return false;
			m_oGrid.RaiseCurrentCellValidated();
			e = new CancelEventArgs();
			m_oGrid.RaiseCurrentCellAcceptedChanges(e);
			if(e.Cancel)
				return false;
			IsModified = false;
			m_oGrid.Invalidate();
			return true;
		}

		/// <summary>
		/// A number typed into a cell with a ValidateValue range must lie in it; outside, the cell's error message
		/// is kept and the edit refused.
		/// </summary>
		private bool IsInValidateRange(string sText)
		{
			GridStyleInfo oSI = m_oGrid.Model[m_ixRow, m_ixCol];
			if(!oSI.HasValidateValue)
				return true;
			System.Text.RegularExpressions.Match oMatch = System.Text.RegularExpressions.Regex.Match(sText ?? string.Empty, @"^\s*[-+]?[0-9]*[.,]?[0-9]+([eE][-+]?[0-9]+)?");
			double dValue;
			if(!oMatch.Success || !double.TryParse(oMatch.Value.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out dValue))
				return true;
			GridCellValidateValueInfo oRange = oSI.ValidateValue;
			if((oRange.HasMinimum && dValue < oRange.Minimum) || (oRange.HasMaximum && dValue > oRange.Maximum))
			{
				ErrorMessage = oRange.ErrorMessage;
				return false;
			}
			return true;
		}

		public bool EndEdit()
		{
			if(!ConfirmChanges())
				return false;
			if(m_oRenderer != null)
				m_oRenderer.HideControl();
			return true;
		}

		public void CancelEdit()
		{
			IsModified = false;
			if(m_oRenderer != null)
				m_oRenderer.HideControl();
		}

		/// <summary>Leaves the cell: keeps the edit (bDiscard false) or drops it, then raises the deactivate events.</summary>
		public bool Deactivate(bool bDiscard)
		{
			if(!IsActive || m_bDeactivating)
				return true;
			m_bDeactivating = true;
			try
			{
				if(!bDiscard && !ConfirmChanges())
				{
					if(!string.IsNullOrEmpty(ErrorMessage) && m_oGrid.ShowCurrentCellErrors)
					{
						MessageBox.Show(m_oGrid.TopLevelControl, ErrorMessage);
						// the refused text stays in the edit to be corrected, or dropped with Escape; left as it is
						// it is no change, so leaving the cell again (another cell, a button such as Revert) drops it
						IsModified = false;
						// the message box (and a Tab or click that left the grid) takes the focus elsewhere: once
						// that is done the cell's edit takes it back, its text selected, for a corrected value or Escape
						if(m_oGrid.IsHandleCreated)
							m_oGrid.BeginInvoke((MethodInvoker)delegate
							{
								if(!IsEditing)
									return;
								m_oRenderer.Control.Focus();
								if(m_oRenderer.Control is TextBoxBase)
									((TextBoxBase)m_oRenderer.Control).SelectAll();
							});
					}
					return false;
				}
				CancelEventArgs e = new CancelEventArgs();
				m_oGrid.RaiseCurrentCellDeactivating(e);
				if(e.Cancel)
					return false;
				IsModified = false;
				m_oRenderer.HideControl();
				int r = m_ixRow, c = m_ixCol;
				m_oRenderer.Deinitialize();
				m_oRenderer = null;
				m_ixRow = m_ixCol = -1;
				m_oGrid.RaiseCurrentCellDeactivated(new GridCurrentCellDeactivatedEventArgs(r, c));
				m_oGrid.Invalidate();
				return true;
			}
			finally
			{
				m_bDeactivating = false;
			}
		}
	}

	public class GridSelections
	{
		private readonly GridControlBase m_oGrid;
		private readonly GridRangeInfoList m_cRanges = new GridRangeInfoList();

		internal GridSelections(GridControlBase oGrid)
		{
			m_oGrid = oGrid;
		}

		public GridRangeInfoList Ranges { get { return m_cRanges; } }
		public int Count { get { return m_cRanges.Count; } }

		public void Clear()
		{
			if(m_cRanges.Count == 0)
				return;
			m_cRanges.Clear();
			m_oGrid.Invalidate();
		}

		public void Add(GridRangeInfo oRange)
		{
			m_cRanges.Remove(oRange);
			m_cRanges.Add(oRange);
			m_oGrid.Invalidate();
			m_oGrid.RaiseSelectionChanged(new GridSelectionChangedEventArgs(oRange, GridSelectionReason.SelectRange));
		}

		public void Remove(GridRangeInfo oRange)
		{
			if(m_cRanges.Remove(oRange))
				m_oGrid.Invalidate();
		}

		public GridRangeInfoList GetSelectedRows(bool bConsiderRangeList, bool bConsiderCurrentCell)
		{
			GridRangeInfoList cRows = new GridRangeInfoList();
			foreach(GridRangeInfo r in m_cRanges)
				if(r.IsRows)
					cRows.Add(r);
			if(bConsiderCurrentCell && m_oGrid.CurrentCell.IsActive && cRows.Count == 0)
				cRows.Add(GridRangeInfo.Row(m_oGrid.CurrentCell.RowIndex));
			return cRows;
		}

		public bool GetSelectedRanges(out GridRangeInfoList cRanges, bool bConsiderCurrentCell)
		{
			cRanges = new GridRangeInfoList();
			cRanges.AddRange(m_cRanges);
			if(bConsiderCurrentCell && cRanges.Count == 0 && m_oGrid.CurrentCell.IsActive)
				cRanges.Add(GridRangeInfo.Cell(m_oGrid.CurrentCell.RowIndex, m_oGrid.CurrentCell.ColIndex));
			return cRanges.Count > 0;
		}

		internal bool Contains(int ixRow, int ixCol)
		{
			foreach(GridRangeInfo r in m_cRanges)
				if(r.Contains(ixRow, ixCol))
					return true;
			return false;
		}
	}

	/// <summary>Copy, cut and paste of the selected cells as tab-separated text.</summary>
	public class GridCutPaste
	{
		private readonly GridControlBase m_oGrid;

		internal GridCutPaste(GridControlBase oGrid)
		{
			m_oGrid = oGrid;
		}

		public GridDragDropFlags ClipboardFlags { get; set; }

		private GridRangeInfoList Ranges()
		{
			GridRangeInfoList cRanges;
			m_oGrid.Selections.GetSelectedRanges(out cRanges, true);
			return cRanges;
		}

		public bool Copy()
		{
			GridCutPasteEventArgs e = new GridCutPasteEventArgs(Ranges());
			m_oGrid.RaiseClipboardCopy(e);
			if(e.Handled)
				return e.Result;
			if(e.RangeList.Count == 0)
				return false;
			GridRangeInfo r = e.RangeList.ActiveRange.ExpandRange(1, 1, m_oGrid.RowCount, m_oGrid.ColCount);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for(int ixRow = r.Top; ixRow <= r.Bottom; ixRow++)
			{
				for(int ixCol = r.Left; ixCol <= r.Right; ixCol++)
				{
					sb.Append(m_oGrid.Model[ixRow, ixCol].Text);
					if(ixCol < r.Right)
						sb.Append('\t');
				}
				sb.Append("\r\n");
			}
			Clipboard.SetDataObject(new DataObject(sb.ToString()));
			return true;
		}

		/// <summary>Copies the selected cells, then empties those the user may edit.</summary>
		public bool Cut()
		{
			if(!m_oGrid.CanCut(Ranges()))
				return false;
			GridCutPasteEventArgs e = new GridCutPasteEventArgs(Ranges());
			m_oGrid.RaiseClipboardCut(e);
			if(e.Handled)
				return e.Result;
			if(!Copy() || e.RangeList.Count == 0)
				return false;
			GridRangeInfo r = e.RangeList.ActiveRange.ExpandRange(1, 1, m_oGrid.RowCount, m_oGrid.ColCount);
			m_oGrid.BeginUpdate();
			try
			{
				for(int ixRow = r.Top; ixRow <= r.Bottom; ixRow++)
					for(int ixCol = r.Left; ixCol <= r.Right; ixCol++)
						if(!m_oGrid.Model[ixRow, ixCol].RefusesUserEdit)
							m_oGrid.Model[ixRow, ixCol].Text = string.Empty;
			}
			finally
			{
				m_oGrid.EndUpdate();
			}
			return true;
		}

		/// <summary>Pastes clipboard text from the current cell on, one cell per tab-separated value.</summary>
		public bool Paste()
		{
			if(!m_oGrid.CanPaste(Ranges()))
				return false;
			GridCutPasteEventArgs e = new GridCutPasteEventArgs(Ranges());
			m_oGrid.RaiseClipboardPaste(e);
			if(e.Handled)
				return e.Result;
			IDataObject oData = Clipboard.GetDataObject();
			if(oData == null || !oData.GetDataPresent(DataFormats.Text) || e.RangeList.Count == 0)
				return false;
			string sText = (string)oData.GetData(DataFormats.Text);
			GridRangeInfo oStart = e.RangeList.ActiveRange.ExpandRange(1, 1, m_oGrid.RowCount, m_oGrid.ColCount);
			string[] asLines = sText.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
			m_oGrid.BeginUpdate();
			for(int i = 0; i < asLines.Length; i++)
			{
				string[] asCells = asLines[i].Split('\t');
				for(int j = 0; j < asCells.Length; j++)
				{
					int ixRow = oStart.Top + i, ixCol = oStart.Left + j;
					if(ixRow > m_oGrid.RowCount || ixCol > m_oGrid.ColCount)
						continue;
					GridStyleInfo oSI = m_oGrid.Model[ixRow, ixCol];
					GridPasteCellTextEventArgs ep = new GridPasteCellTextEventArgs(ixRow, ixCol, asCells[j], oSI);
					m_oGrid.RaisePasteCellText(ep);
					if(ep.Cancel || oSI.RefusesUserEdit)
						continue;
					try { oSI.Text = ep.Text; }
					catch(FormatException) { }
				}
			}
			m_oGrid.EndUpdate();
			m_oGrid.Model.RaiseClipboardPasted(e);
			return true;
		}
	}

	public class GridViewLayout
	{
		private readonly GridControlBase m_oGrid;

		internal GridViewLayout(GridControlBase oGrid)
		{
			m_oGrid = oGrid;
		}

		public bool PointToClientRowCol(Point pt, out int ixRow, out int ixCol, bool bAllowHeader, GridCellSizeKind eKind)
		{
			return m_oGrid.PointToRowCol(pt, out ixRow, out ixCol);
		}
	}

	public class GridProperties
	{
		private readonly GridControlBase m_oGrid;

		internal GridProperties(GridControlBase oGrid)
		{
			m_oGrid = oGrid;
			BackgroundColor = SystemColors.AppWorkspace;
			DisplayHorizontalLines = DisplayVerticalLines = true;
		}

		public Color BackgroundColor { get; set; }
		public bool DisplayHorizontalLines { get; set; }
		public bool DisplayVerticalLines { get; set; }
		public bool MarkColHeader { get; set; }
		public bool MarkRowHeader { get; set; }
	}

	/// <summary>The tooltip that shows a cell's CellTipText.</summary>
	public class GridCellToolTip : ToolTip
	{
	}
}
