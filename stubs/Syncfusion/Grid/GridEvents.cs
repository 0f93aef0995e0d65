// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid's event arguments, delegates and option enums.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridScrollbarMode { Disabled, Automatic, Shared, Enabled, Normal }
	[Flags]
	public enum GridSelectionFlags { None = 0, Row = 1, Column = 2, Table = 4, Cell = 8, Multiple = 16, Shift = 32, Keyboard = 64, AlphaBlend = 128, Any = Row | Column | Table | Cell | Multiple | Shift | Keyboard | AlphaBlend }
	public enum GridSelectionReason { SetCurrentCell, MouseDown, MouseClick, MouseDrag, MouseBrush, MoveTo, DragExtend, DragAutoScroll, SelectRange, Clear, ArrowKey }
	[Flags]
	public enum GridDragDropFlags { Disabled = 0, Text = 1, Styles = 2 }
	public enum GridResizeCellsReason { MouseMove, MouseUp, DoubleClick, Cancel }
	[Flags]
	public enum GridResizeCellsBehavior { None = 0, SizingColumnLeft = 1, SizingColumnRight = 2, SizingMultiColumns = 4, ResizeOnSetRowCol = 8, ResizeValidateOnSize = 16,
		ResizeSingle = 32, ResizeAll = 64, InsideGrid = 128, OnlyHeader = 256, OutlineHeaders = 512, OutlineBounds = 1024, IgnoreHeaders = 2048, ResizeBorders = 4096,
		ResizeOutside = 8192, ResizeAsPrinted = 16384, AllowDragOutside = 32768, FixedWidth = 65536, ShiftFollowing = 131072, SourceAdjacentLine = 262144,
		ResizeByColHeader = 524288, StandardCurrent = 1048576, ResizeByProportionallyDistributedSize = 2097152, Default = 4194304, ResizeSelected = 8388608, ResizeExceptFrozen = 16777216,
		ResizeCell = 33554432, ResizeColumn = 67108864, ResizeAndConfineColumn = 134217728,
		// ways of resizing that the stand-in does alike: each lets the user drag column edges
		ResizeCol = ResizeColumn, ResizeCellsUnsorted = ResizeColumn, ResizeWithRightNeighbor = ResizeColumn, SupressLastColumnUnsizing = ResizeColumn,
		LimitMinRowHeightToMinPreferred = ResizeColumn, ResizeSyncronized = ResizeColumn, OnMouseMove = ResizeColumn, ResizeSiblingsProportionally = ResizeColumn,
		IncludeHeaders = ResizeColumn, Both = ResizeColumn, LastColumnClientArea = ResizeColumn }
	public enum GridCellActivateAction { None, SetCurrent, SelectAll, ClickOnCellDown, DblClickOnCell, PositionCaret, ClickOnCell,
		SingleClickOnCell, EnterKeyOnCell, OnMouseClickAndPreserveSelectionWhenFocusReturns, SingleClickOnCheckBoxOnly, ClickOnCellButtonOnly }
	public enum GridWrapCellBehavior { None, WrapRow, NextControlInForm, ToNextFixedRow }
	public enum GridSerializeCellsBehavior { SerializeAsRangeStylesIntoCode, SkipReadOnlyCells, SerializeDataSource, IncludeReadOnly, SerializeValue,
		OnlySpecial, IncludeValues, SerializeVisibleCellsOnly, Disabled, SerializeValues }
	public enum GridClickedOnDisabledCellBehavior { Default, FreezeSelectionAndCurrentCell, DoNothing, SelectGridDisplay, PreventCurrentCellMove, BeepEnabledBehavior, BringClickedCellIntoView, ResetCurrentCell, SelectCell,
		ActivateAndPerformAction, EnabledInAllWindows, PreventCurrentCellMovement, AllowDrillthrough, ShowTextControl, ActivateCell, MoveCurrentCell, AllowFocus }
	public enum GridCellSizeKind { ActualSize, VisibleSize }
	public enum GridSelectionMode { None, One, MultiSimple, MultiExtended }

	public class GridCellCancelEventArgs : CancelEventArgs
	{
		public GridCellCancelEventArgs(int ixRow, int ixCol)
		{
			RowIndex = ixRow;
			ColIndex = ixCol;
		}

		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}

	public class GridCurrentCellActivatingEventArgs : GridCellCancelEventArgs
	{
		public GridCurrentCellActivatingEventArgs(int ixRow, int ixCol) : base(ixRow, ixCol) { }
	}
	public delegate void GridCurrentCellActivatingEventHandler(object sender, GridCurrentCellActivatingEventArgs e);

	public class GridCurrentCellDeactivatedEventArgs : EventArgs
	{
		public GridCurrentCellDeactivatedEventArgs(int ixRow, int ixCol)
		{
			RowIndex = ixRow;
			ColIndex = ixCol;
		}

		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}
	public delegate void GridCurrentCellDeactivatedEventHandler(object sender, GridCurrentCellDeactivatedEventArgs e);

	public class GridCurrentCellValidateStringEventArgs : CancelEventArgs
	{
		public GridCurrentCellValidateStringEventArgs(string sText)
		{
			Text = sText;
		}

		public string Text { get; private set; }
	}
	public delegate void GridCurrentCellValidateStringEventHandler(object sender, GridCurrentCellValidateStringEventArgs e);

	public class GridCellClickEventArgs : GridCellCancelEventArgs
	{
		public GridCellClickEventArgs(int ixRow, int ixCol, MouseEventArgs e) : base(ixRow, ixCol)
		{
			MouseEventArgs = e;
		}

		public MouseEventArgs MouseEventArgs { get; private set; }
	}
	public delegate void GridCellClickEventHandler(object sender, GridCellClickEventArgs e);

	public class GridCellButtonClickedEventArgs : EventArgs
	{
		public GridCellButtonClickedEventArgs(int ixRow, int ixCol, int ixButton)
		{
			RowIndex = ixRow;
			ColIndex = ixCol;
			ButtonIndex = ixButton;
		}

		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public int ButtonIndex { get; private set; }
	}
	public delegate void GridCellButtonClickedEventHandler(object sender, GridCellButtonClickedEventArgs e);

	public class GridCurrentCellShowingDropDownEventArgs : CancelEventArgs
	{
		public GridCurrentCellShowingDropDownEventArgs(Size oSize)
		{
			Size = oSize;
		}

		public Size Size { get; set; }
	}
	public delegate void GridCurrentCellShowingDropDownEventHandler(object sender, GridCurrentCellShowingDropDownEventArgs e);

	public class GridCutPasteEventArgs : EventArgs
	{
		public GridCutPasteEventArgs(GridRangeInfoList cRanges)
		{
			RangeList = cRanges;
		}

		public GridRangeInfoList RangeList { get; private set; }
		public bool Handled { get; set; }
		public bool Result { get; set; }
	}
	public delegate void GridCutPasteEventHandler(object sender, GridCutPasteEventArgs e);

	public class GridPasteCellTextEventArgs : GridCellCancelEventArgs
	{
		public GridPasteCellTextEventArgs(int ixRow, int ixCol, string sText, GridStyleInfo oStyle) : base(ixRow, ixCol)
		{
			Text = sText;
			Style = oStyle;
		}

		public string Text { get; set; }
		public GridStyleInfo Style { get; private set; }
	}

	public class GridSelectionChangingEventArgs : CancelEventArgs
	{
		public GridSelectionChangingEventArgs(GridRangeInfo oRange, GridRangeInfo oClickRange, GridSelectionReason eReason)
		{
			Range = oRange;
			ClickRange = oClickRange;
			Reason = eReason;
		}

		public GridRangeInfo Range { get; private set; }
		public GridRangeInfo ClickRange { get; private set; }
		public GridSelectionReason Reason { get; private set; }
	}

	public class GridSelectionChangedEventArgs : EventArgs
	{
		public GridSelectionChangedEventArgs(GridRangeInfo oRange, GridSelectionReason eReason)
		{
			Range = oRange;
			Reason = eReason;
		}

		public GridRangeInfo Range { get; private set; }
		public GridSelectionReason Reason { get; private set; }
	}

	public class GridRowColSizeChangedEventArgs : EventArgs
	{
		public GridRowColSizeChangedEventArgs(GridRangeInfo oRange)
		{
			Range = oRange;
		}

		public GridRangeInfo Range { get; private set; }
	}

	public class GridResizingColumnsEventArgs : CancelEventArgs
	{
		public GridResizingColumnsEventArgs(GridRangeInfo oColumns, Point oPoint, int iWidth, GridResizeCellsReason eReason)
		{
			Columns = oColumns;
			Point = oPoint;
			Width = iWidth;
			Reason = eReason;
		}

		public GridRangeInfo Columns { get; private set; }
		public Point Point { get; private set; }
		public int Width { get; private set; }
		public GridResizeCellsReason Reason { get; private set; }
	}

	public class GridResizingRowsEventArgs : CancelEventArgs
	{
		public GridResizingRowsEventArgs(GridRangeInfo oRows, Point oPoint, int iHeight, GridResizeCellsReason eReason)
		{
			Rows = oRows;
			Point = oPoint;
			Height = iHeight;
			Reason = eReason;
		}

		public GridRangeInfo Rows { get; private set; }
		public Point Point { get; private set; }
		public int Height { get; private set; }
		public GridResizeCellsReason Reason { get; private set; }
	}

	public class GridDrawCurrentCellBorderEventArgs : CancelEventArgs
	{
		public GridDrawCurrentCellBorderEventArgs(Graphics g, Rectangle r)
		{
			Graphics = g;
			Bounds = r;
		}

		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
	}

	public class GridCurrentCellControlKeyMessageEventArgs : EventArgs
	{
		public GridCurrentCellControlKeyMessageEventArgs(Message oMsg)
		{
			Msg = oMsg;
		}

		public Message Msg { get; private set; }
		public bool Handled { get; set; }
		public bool Result { get; set; }
	}

	public class GridQueryCellInfoEventArgs : EventArgs
	{
		public GridQueryCellInfoEventArgs(int ixRow, int ixCol, GridStyleInfo oStyle)
		{
			RowIndex = ixRow;
			ColIndex = ixCol;
			Style = oStyle;
		}

		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public GridStyleInfo Style { get; private set; }
		public bool Handled { get; set; }
	}
	public delegate void GridQueryCellInfoEventHandler(object sender, GridQueryCellInfoEventArgs e);

	public class GridSaveCellInfoEventArgs : GridQueryCellInfoEventArgs
	{
		public GridSaveCellInfoEventArgs(int ixRow, int ixCol, GridStyleInfo oStyle) : base(ixRow, ixCol, oStyle) { }
	}
	public delegate void GridSaveCellInfoEventHandler(object sender, GridSaveCellInfoEventArgs e);
}
