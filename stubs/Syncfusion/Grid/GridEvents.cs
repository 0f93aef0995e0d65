// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid's event arguments, delegates and option enums.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridScrollbarMode { Disabled, Automatic, Shared, Enabled, Normal,
		// names 027 gives
		AddRemove, Smart }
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
		IncludeHeaders = ResizeColumn, Both = ResizeColumn,
		// names 013's arc angles dialog gives: they let the user drag column edges like ResizeColumn
		ResizeStyle = ResizeColumn, ResizeCellsOnly = ResizeColumn, SimpleStyle = ResizeColumn,
		ResizeSyncronizedBorder = ResizeColumn,
		// names 013's COMTRADE grids give: they let the user drag column edges like ResizeColumn
		ResizeItems = ResizeColumn, ResizeSelectedRange = ResizeColumn, SimpleMouseMove = ResizeColumn,
		// the name 013's signal generator grids give; it lets the user drag column edges like ResizeColumn
		ResizeByDoubleClickOnRightBorder = ResizeColumn,
		// names 027 gives: ResizeDisabled resizes nothing, the others let the user drag column edges like ResizeColumn
		ResizeDisabled = None,
		AlignedAfterCell = ResizeColumn, AllBorders = ResizeColumn, AllowSizeColByMouseDrag = ResizeColumn, AllowSmartSizeCol = ResizeColumn,
		AutoResizeHeaders = ResizeColumn, AutoSizeExtendRightHeader = ResizeColumn, BaseActionOnNextBorder = ResizeColumn, BaseOnHeaderOnly = ResizeColumn,
		BestFitOnSelection = ResizeColumn, CellAware = ResizeColumn, CellEdge = ResizeColumn, ColResizeColCols = ResizeColumn,
		ColResizeTable = ResizeColumn, Column = ResizeColumn, CombinedBehavior = ResizeColumn, Compat = ResizeColumn,
		CopyToAllColsRight = ResizeColumn, DblClickSelectionHandle = ResizeColumn, EnableOnAnyCell = ResizeColumn, EndResizeRepaint = ResizeColumn,
		EnhanceWithColumnSpan = ResizeColumn, ExactAny = ResizeColumn, ExactElasticResize = ResizeColumn, ExactResizing = ResizeColumn,
		ExcelWithFloatExpand = ResizeColumn, ExcludeColumnHeaderFromAutoRowHeight = ResizeColumn, ExcludeFrozenColumnsForResizing = ResizeColumn, ExcludeFrozenRowsForResizing = ResizeColumn,
		ExcludeHeader = ResizeColumn, ExcludeRowHeader = ResizeColumn, FillWidth = ResizeColumn, FixedResizing = ResizeColumn,
		FixedRowHeight = ResizeColumn, ForceRange = ResizeColumn, Full = ResizeColumn, Header = ResizeColumn,
		IgnoreHiddenCols = ResizeColumn, IgnoreHiddenRows = ResizeColumn, ImmediateRealtimeRepaint = ResizeColumn, IncludeDataRows = ResizeColumn,
		IncludeIntermediateCoveredCells = ResizeColumn, IncludeTableBanner = ResizeColumn, IndividualBehaviorAdjacentCellsOnly = ResizeColumn, IntelliMouse = ResizeColumn,
		LeftExpands = ResizeColumn, LikeExcel = ResizeColumn, MaintainColCount = ResizeColumn, Modifier = ResizeColumn,
		MouseDoubleClickToFit = ResizeColumn, MultiColHeader = ResizeColumn, Multiple = ResizeColumn, NoSpecial = ResizeColumn,
		NotFocusAnchorCell = ResizeColumn, OnClipboardCopy = ResizeColumn, OnDataSourceChanged = ResizeColumn, OnDoubleClick = ResizeColumn,
		OnExactBorders = ResizeColumn, OnIndirectMode = ResizeColumn, OnMouseDrag = ResizeColumn, OnProgrammaticResizing = ResizeColumn,
		OnServerResetView = ResizeColumn, OnSpecialKeysOnly = ResizeColumn, OneCellVariableSize = ResizeColumn, OnlyHeaders = ResizeColumn,
		OnlyTableHeader = ResizeColumn, OppositeInsideGrowShrink = ResizeColumn, OppositeInsideResizeProportionally = ResizeColumn, OutlineCurrentCell = ResizeColumn,
		OutlineVisibleBounds = ResizeColumn, OutsideDrag = ResizeColumn, Persistent = ResizeColumn, PersistentColumnResizing = ResizeColumn,
		PressShiftKey = ResizeColumn, ProportionalColResizing = ResizeColumn, ProportionalResize = ResizeColumn, RaiseColWidthResizingEvents = ResizeColumn,
		RaiseEvent = ResizeColumn, ResetChiselResizingLine = ResizeColumn, ResetDefault = ResizeColumn, ResizeAllBorders = ResizeColumn,
		ResizeByCellSelection = ResizeColumn, ResizeByRange = ResizeColumn, ResizeCells = ResizeColumn, ResizeCellsAll = ResizeColumn,
		ResizeCellsAlways = ResizeColumn, ResizeCellsDuringResizing = ResizeColumn, ResizeCellsLocked = ResizeColumn, ResizeCellsToFit = ResizeColumn,
		ResizeCellsWithDblHandleAndClick = ResizeColumn, ResizeCellsWithOneClick = ResizeColumn, ResizeColsPreserveSame = ResizeColumn, ResizeColumnInRange = ResizeColumn,
		ResizeColumnInvalidate = ResizeColumn, ResizeCoveredCell = ResizeColumn, ResizeCoveredRanges = ResizeColumn, ResizeCurrentAndFormerCol = ResizeColumn,
		ResizeDoubleClick = ResizeColumn, ResizeExact = ResizeColumn, ResizeExcel2003 = ResizeColumn, ResizeFormStyle = ResizeColumn,
		ResizeHeight = ResizeColumn, ResizeLastColToAutoFit = ResizeColumn, ResizeMemberCellsInCoveredRangeCol = ResizeColumn, ResizeOnlyCells = ResizeColumn,
		ResizeOuter = ResizeColumn, ResizeOwnsGrid = ResizeColumn, ResizeProportionally = ResizeColumn, ResizeRightRangeBorders = ResizeColumn,
		ResizeRowHeightToFitText = ResizeColumn, ResizeSameCell = ResizeColumn, ResizeSameMode = ResizeColumn, ResizeSelectedRangeOnly = ResizeColumn,
		ResizeSharp = ResizeColumn, ResizeSheetInUI = ResizeColumn, ResizeSheetInterior = ResizeColumn, ResizeStandard = ResizeColumn,
		ResizeStandardCell = ResizeColumn, ResizeStandardFrozenLineCols = ResizeColumn, ResizeSyncGridAndExcel = ResizeColumn, ResizeSyncRows = ResizeColumn,
		ResizeSyncfusionStyle = ResizeColumn, ResizeSynchronized = ResizeColumn, ResizeToFit = ResizeColumn, ResizeToFitWithoutChangeCount = ResizeColumn,
		ResizingColumns = ResizeColumn, SameBorderSameTable = ResizeColumn, SameRowSizeAllRows = ResizeColumn, SameWidthResizing = ResizeColumn,
		SelectAll = ResizeColumn, SelectNullCells = ResizeColumn, SimpleMode = ResizeColumn, SimpleMouse = ResizeColumn,
		SimpleProportionalResizing = ResizeColumn, SimpleRowHeader = ResizeColumn, SingleClick = ResizeColumn, SizeInPixels = ResizeColumn,
		SizeToFit = ResizeColumn, SizeToFitText = ResizeColumn, SizeToHeader = ResizeColumn, SizingTip = ResizeColumn,
		SolidPreview = ResizeColumn, SystemScrollbar = ResizeColumn, UseWheelMouse = ResizeColumn, Verify = ResizeColumn,
		VeryLazyResizing = ResizeColumn, XorResizing = ResizeColumn,
		ExcludeSpannedCells = ResizeColumn, RaiseUnboundColWidthEvents = ResizeColumn, ResizeColumnMixed = ResizeColumn, OnDoubleClickFitColumnWidthToHeaderText = ResizeColumn, OnDoubleClickFitColumnWidthToCells = ResizeColumn, BestFitFixed = ResizeColumn, ExcelMinimum = ResizeColumn, RightToLeftCells = ResizeColumn, ResizeInvisibleCells = ResizeColumn, ResizeDisabledCells = ResizeColumn, ResizeWholeLeft = ResizeColumn, ResizeWholeRight = ResizeColumn, ResizeExactLeft = ResizeColumn, ResizeExactRight = ResizeColumn, ResizeTable = ResizeColumn, OutlineRange = ResizeColumn, ModifyCurrentRange = ResizeColumn, IntelliResizeCellsBehavior = ResizeColumn, ResizeSingleRowColWithMouse = ResizeColumn, LastColumnClientArea = ResizeColumn }
	public enum GridCellActivateAction { None, SetCurrent, SelectAll, ClickOnCellDown, DblClickOnCell, PositionCaret, ClickOnCell,
		SingleClickOnCell, EnterKeyOnCell, OnMouseClickAndPreserveSelectionWhenFocusReturns, SingleClickOnCheckBoxOnly,
		// names 027 gives
		ActivateAndEdit, ActivateCurrentCellAndOnlyEditAction2, ClickAgainOnCellToEdit, ClickOnCellButtonOrEnterKey, ClickOnCellButtonOrTextAndResetCurrentCell, ClickOnCellButtons,
		ClickOnCellEditAsRequiredNoKey, ClickOnCellEditElementOnce, ClickOnCellEnterKeyTab, ClickOnCellOrDoubleClickOnCell, ClickOnSelectedCell, ClickOnceToEdit,
		DblClickOnCellEdit, OtherControlActivate, SelectContentsOnDblClickAlways, SelectFocusOnly, SelectionMoveThenActivate, SingleClickOnText,
		WhenCellIsCurrentAndClicked,
		SelectFocusedElement, ClickOnDisplayedText, SingleClickOnControl, ClickOnCellButtonOnly,
		// name 013's arc angles dialog gives: a click makes the cell current and edits it
		ActivateSingleClickArrowKeysAndEdit }
	public enum GridWrapCellBehavior { None, WrapRow, NextControlInForm, ToNextFixedRow, WrapHeader }
	public enum GridSerializeCellsBehavior { SerializeAsRangeStylesIntoCode, SkipReadOnlyCells, SerializeDataSource, IncludeReadOnly, SerializeValue,
		OnlySpecial, IncludeValues, SerializeVisibleCellsOnly,
		// names 027 gives
		CellsProperty, CoveredCells, CurrentSelection, CurrentSelectionOnly, CustomCellTypesAndStyleKey, Default,
		DoNotSerializeRowCol, Formula, IgnoreCellLoop, IgnoreEmptyCells, IncludeBaseStyles, IncludeCellsWithText,
		IncludeContent, IncludeCoveredCells, IncludeDefaultValues, IncludeEmptyCells, IncludeHeaders, IncludeHidden,
		IncludeHiddenState, IncludeRowHeaders, IncludeStyles, IncludeTrailingEmptyCells, IncludeTrailingSpaces, IncludeValuesAndSpans,
		NoData, None, OnlyCurrentGridRange, OnlyDirty, RowBasedArray, SerializeAllCells,
		SerializeAllCellsStyleInfo, SerializeAllNonEmptyStringCells, SerializeAlways, SerializeAsArray, SerializeAsFormattedCells, SerializeAsRangeContent,
		SerializeByRowCol, SerializeCells, SerializeColumns, SerializeContent, SerializeContents, SerializeCoveredCells,
		SerializeDataBindingAndCurrentCell, SerializeDisplayText, SerializeIntoCode, SerializeInvisibleCells, SerializeModel, SerializeValues,
		SpecifiedArea,
		SerializeByColumn,
		SerializeColumnsOnly, SerializeComposits, SaveTextAsIs, SerializeOnlyBoundValues, IncludeStaticRows, Disabled }
	public enum GridClickedOnDisabledCellBehavior { Default, FreezeSelectionAndCurrentCell, DoNothing, SelectGridDisplay, PreventCurrentCellMove, BeepEnabledBehavior, BringClickedCellIntoView, ResetCurrentCell, SelectCell,
		ActivateAndPerformAction, EnabledInAllWindows, PreventCurrentCellMovement, AllowDrillthrough, ShowTextControl, ActivateCell,
		// names 027 gives: those that keep the current cell act as FreezeSelectionAndCurrentCell, the others as Default
		DoNotChangeCurrentCell = FreezeSelectionAndCurrentCell, DontChangeCurrentCell = FreezeSelectionAndCurrentCell, NoAction = FreezeSelectionAndCurrentCell, NotAllowed = FreezeSelectionAndCurrentCell, PreventFocusCell = FreezeSelectionAndCurrentCell,
		ActivateCurrentCell, ActivateGridWithCurrentCellBorder, ActivateParent, ActivateTopControlAndForwardToControl, ActiveNoEdit, AllowAfterScrolling,
		AllowClickOnCell, BeepAtResizing, BehaveScrollPointAsLeftTopCell, CallCellClick, CellsCanReceiveFocus, Change,
		ChangeCurrentCell, ClearCell, ClearCurrentCell, ClickDefaultToExternal, ClickToActivateCell, Deactivate,
		DoNothingAndResetTableCurrentCell, EnterEditModeAndContinue, ExitCurrentCellSelection, Focus, FocusGrid, ForwardClickFurther,
		GiveFocusToGrid, LooseCurrentCell, MakeCurrentCell, MakeGridVisualCellCurrentAndForwardClick, MakeNextEnabledCellCurrent, MoveCurrentCell,
		MoveCurrentCellIgnoreBehavior, MoveCurrentCellOnly, MoveCurrentCellToNextValidCell, NoCellClickEvent, None, Normal,
		OnFirstEnabledCell, OpenButtons, PerformBeep, PerformCustomDisabledActionAndRaiseClickCell, PlayErrorSound, PostCellClicked,
		PropagateToParentOnLeftRight, ReactivateCurrentCellAfterError, ReadOnlyCell, ReadOnlyCurrentCell, ScrollToStartOfDisabledSelection, SelectCellAndTriggerClickEvent,
		SelectCellLine, SelectCellsAndClearSelectedCells, SelectCurrentCell, SelectWholeTable, SendWithoutNotification, ShowDefaultContextMenu,
		ShowEditor, ShowErrorMessage, StartCellEditing, StartEditing, StartEditingOnPrimaryCell, SurroundingGridLinesColored,
		ThemedNoEditWhenSelected, WriteRow,
		SelectRows, SelectAndDisplayDisabledColor, SelectOnFirstClick, ActivateIfControlEnabled, ToolTip, StopBeep, ActivateDisabledCellIfBaseStyleIsReadOnly, AllowFocus,
		// name 013's COMTRADE grids give: it keeps no current cell, as Default
		CancelSelection = Default,
		// the name 013's older harmonics editor gives: it keeps no current cell, as Default
		SelectOnly = Default,
		// name 013's arc angles dialog gives: as Default
		ActivateWrappingCell = Default,
		// names 013's plot property pages give: as Default
		BehaveAsDefaultBackground = Default, SetRangeFocus = Default }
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

		public GridRangeInfoList RangeList { get; set; }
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
		/// <summary>The borders a handler asks the sizing indicators to be drawn with (the grid sizes on mouse-up and draws none).</summary>
		public GridBorder BoundsIndicatorBorder { get; set; }
		public GridBorder SizeIndicatorBorder { get; set; }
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
		/// <summary>The borders a handler asks the sizing indicators to be drawn with (the grid sizes on mouse-up and draws none).</summary>
		public GridBorder BoundsIndicatorBorder { get; set; }
		public GridBorder SizeIndicatorBorder { get; set; }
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
