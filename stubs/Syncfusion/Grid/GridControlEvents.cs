// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid's selection, row/column size, current-cell
// move and covered-range events, and the next-cell query a keyboard move asks before it moves.
using System;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridDirectionType { None, Forward, Back, Up, Down, Left, Right, Backward = Back }
	public enum GridSelectionStyles { None }

	public class GridRowColSizeChangingEventArgs : CancelEventArgs
	{
		public GridRowColSizeChangingEventArgs(int ixFrom, int ixTo, int[] aiValues)
		{
			From = ixFrom;
			To = ixTo;
			Values = aiValues;
		}

		public int From { get; private set; }
		public int To { get; private set; }
		/// <summary>The new sizes, from From to To.</summary>
		public int[] Values { get; private set; }
	}

	public class GridCurrentCellMovedEventArgs : EventArgs
	{
		public GridCurrentCellMovedEventArgs(int ixRow, int ixCol)
		{
			RowIndex = ixRow;
			ColIndex = ixCol;
		}

		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}

	public class GridCoveredRangesChangedEventArgs : EventArgs
	{
		public GridCoveredRangesChangedEventArgs(GridRangeInfo[] aoRanges, bool bSetOrReset)
		{
			Ranges = aoRanges;
			SetOrReset = bSetOrReset;
		}

		public GridRangeInfo[] Ranges { get; private set; }
		/// <summary>True when the ranges were covered, false when they were uncovered.</summary>
		public bool SetOrReset { get; private set; }
	}

	public class GridQueryNextCurrentCellPositionEventArgs : EventArgs
	{
		public GridQueryNextCurrentCellPositionEventArgs(GridDirectionType eDirection, int ixRow, int ixCol)
		{
			Direction = eDirection;
			RowIndex = ixRow;
			ColIndex = ixCol;
		}

		public GridDirectionType Direction { get; private set; }
		/// <summary>The cell the move goes to; a handler may set another.</summary>
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		/// <summary>Set by a handler that has chosen the cell itself.</summary>
		public bool Handled { get; set; }
		/// <summary>Set by a handler to answer whether the move may go on.</summary>
		public bool Result { get; set; } = true;
	}

	public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
	public delegate void GridSelectionChangingEventHandler(object sender, GridSelectionChangingEventArgs e);
	public delegate void GridRowColSizeChangedEventHandler(object sender, GridRowColSizeChangedEventArgs e);
	public delegate void GridRowColSizeChangingEventHandler(object sender, GridRowColSizeChangingEventArgs e);
	public delegate void GridResizingColumnsEventHandler(object sender, GridResizingColumnsEventArgs e);
	public delegate void GridResizingRowsEventHandler(object sender, GridResizingRowsEventArgs e);
	public delegate void GridCurrentCellMovedEventHandler(object sender, GridCurrentCellMovedEventArgs e);
	public delegate void GridCoveredRangesChangedEventHandler(object sender, GridCoveredRangesChangedEventArgs e);
	public delegate void GridQueryNextCurrentCellPositionEventHandler(object sender, GridQueryNextCurrentCellPositionEventArgs e);

	public partial class GridControlBase
	{
		public event GridSelectionChangedEventHandler SelectionChanged;
		public event GridSelectionChangingEventHandler SelectionChanging;
		public event GridRowColSizeChangedEventHandler ColWidthsChanged;
		public event GridRowColSizeChangedEventHandler RowHeightsChanged;
		public event GridRowColSizeChangingEventHandler ColWidthsChanging;
		public event GridResizingColumnsEventHandler ResizingColumns;
		public event GridResizingRowsEventHandler ResizingRows;
		public event GridCurrentCellMovedEventHandler CurrentCellMoved;
		public event GridCoveredRangesChangedEventHandler CoveredRangesChanged;
		public event GridQueryNextCurrentCellPositionEventHandler QueryNextCurrentCellPosition;

		internal void RaiseSelectionChangedEvent(GridSelectionChangedEventArgs e) { if(SelectionChanged != null) SelectionChanged(this, e); }
		internal void RaiseSelectionChangingEvent(GridSelectionChangingEventArgs e) { if(SelectionChanging != null) SelectionChanging(this, e); }
		internal void RaiseColWidthsChangedEvent(GridRowColSizeChangedEventArgs e) { if(ColWidthsChanged != null) ColWidthsChanged(this, e); }
		internal void RaiseResizingColumnsEvent(GridResizingColumnsEventArgs e) { if(ResizingColumns != null) ResizingColumns(this, e); }
		internal void RaiseResizingRowsEvent(GridResizingRowsEventArgs e) { if(ResizingRows != null) ResizingRows(this, e); }

		internal void RaiseRowHeightsChanged(int ix)
		{
			if(RowHeightsChanged != null)
				RowHeightsChanged(this, new GridRowColSizeChangedEventArgs(GridRangeInfo.Row(ix)));
		}

		/// <summary>Asks ColWidthsChanging whether a user's resize of one column may go on.</summary>
		internal bool ColWidthChanging(int ixCol, int iWidth)
		{
			if(ColWidthsChanging == null)
				return true;
			GridRowColSizeChangingEventArgs e = new GridRowColSizeChangingEventArgs(ixCol, ixCol, new int[] { iWidth });
			ColWidthsChanging(this, e);
			return !e.Cancel;
		}

		internal void RaiseCurrentCellMoved(int ixRow, int ixCol)
		{
			if(CurrentCellMoved != null)
				CurrentCellMoved(this, new GridCurrentCellMovedEventArgs(ixRow, ixCol));
		}

		internal void RaiseCoveredRangesChanged(GridRangeInfo[] aoRanges, bool bSetOrReset)
		{
			if(CoveredRangesChanged != null)
				CoveredRangesChanged(this, new GridCoveredRangesChangedEventArgs(aoRanges, bSetOrReset));
		}

		/// <summary>Lets QueryNextCurrentCellPosition choose the cell a keyboard move goes to.</summary>
		internal bool QueryNextCell(GridDirectionType eDirection, ref int ixRow, ref int ixCol)
		{
			if(QueryNextCurrentCellPosition == null)
				return true;
			GridQueryNextCurrentCellPositionEventArgs e = new GridQueryNextCurrentCellPositionEventArgs(eDirection, ixRow, ixCol);
			QueryNextCurrentCellPosition(this, e);
			ixRow = e.RowIndex;
			ixCol = e.ColIndex;
			return e.Result;
		}
	}
}
