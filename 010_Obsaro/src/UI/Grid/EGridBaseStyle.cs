using System.Linq;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// Implicit values follow declaration order; Standard is zero and the default style.
	/// </summary>
	public enum EGridBaseStyle
	{
		/// <summary>
		/// A standard default background in a black Tahoma font.
		/// </summary>
		Standard,

		/// <summary>
		/// A dark gradient blue background in a white Tahoma font.
		/// </summary>
		Header,

		/// <summary>
		/// Same as Header style, except that the columns can be sorted when clicked.
		/// </summary>
		HeaderSortable,

		/// <summary>
		/// Given to a cell that was put there just as white space.
		/// </summary>
		TableBanner,

		/// <summary>
		/// Should be used on a read-only cell.
		/// </summary>
		ReadOnly,

		/// <summary>
		/// Used to denote an editable cell.
		/// </summary>
		TwoClickEditable,

		/// <summary>
		///  Used for grid column headers. Identical to HEADER, except that the column will grow wider when text is longer.
		/// </summary>
		ColumnHeader,

		/// <summary>
		///Same as the regular header except that it provides a 3-d raised edge effect.
		/// </summary>
		ColumnHeader2,

		/// <summary>
		///Same as the regular header except that it provides a concave effect.
		/// </summary>
		ColumnHeader3,

		/// <summary>
		///Same as the regular header except that it provides a more flat look.
		/// </summary>
		ColumnHeader4,

		/// <summary>
		/// Selected variant of ColumnHeader2; the remaining undocumented members have no stated
		/// behaviour here.
		/// </summary>
		ColumnHeader2Selected,

		ColumnHeader2BlueGradient,

		ColumnHeaderSortable,

		ColumnHeader2Sortable,

		ColumnHeader3Sortable,

		/// <summary>
		///Non-editable row header field which extends its width based on the amount of text it has. Should be used on all row headers.
		/// </summary>
		RowHeader,

		RowHeader2,

		RowHeader3,

		RowHeader4,

		RowHeaderFooter,

		/// <summary>
		/// Use this on to any static text field that is not a column or row header.
		/// </summary>
		Static,

		/// <summary>
		/// Same as STATIC, but doesn't have the 3-D raised edge effect.
		/// </summary>
		FlatStatic,

		/// <summary>
		/// If you need a way to hold an image in a cell, use this.
		/// </summary>
		Image,

		/// <summary>
		/// Use this if you want to make a cell disappear.
		/// </summary>
		Invisible,

		/// <summary>
		/// The member name is spelled InvisbleEnabled; code elsewhere refers to it by that exact
		/// spelling, so leave it unchanged.
		/// </summary>
		InvisbleEnabled,

		/// <summary>
		/// Used to hold the check marks in a selection list.
		/// </summary>
		SelectionTick,

		/// <summary>
		/// Used for any area of nothing at the bottom of the grid.
		/// </summary>
		DeadCell,

		/// <summary>
		/// Used for footnote style cells, small gray italic text.
		/// </summary>
		Footnote,

		/// <summary>
		/// Editable text cell with a dropdown list of options to choose from.
		/// </summary>
		ComboEdit,

		/// <summary>
		/// Not editable, but otherwise same as ComboEdit.
		/// </summary>
		ComboEditRO,

		/// <summary>
		/// Exclusive selection list in a dropdown box.
		/// </summary>
		ComboExclusive,

		/// <summary>
		/// Not editable, with a standard dropdown button.
		/// </summary>
		ComboAutoComplete,

		/// <summary>
		/// Cell with a standard checkbox.
		/// </summary>
		Checkbox,

		/// <summary>
		/// A standard spin cell with up/down arrows on the side.
		/// </summary>
		Spin,

		/// <summary>
		/// Same as SPIN, except it handles floats.
		/// </summary>
		DecimalSpin,

		/// <summary>
		/// A once-click editable numeric entry cell.
		/// </summary>
		NumericEntry,

		ComboNonExclusive,
		MoveableRows,
		NotifyFootnote,
		ImageEnum,
		Disabled,
		ValueNotApply,
		ComboList,
		EmptyBanner,
		TextChoice,
		GradientEnabled,
		GradientDisabled,
		StaticText,
		ComboBox,
		// names the test and signal screens use
		ViewOnly,
		Label,
		DynamicText,
		DynamicText0,
		CheckBox,
		Custom,
		SelectOnly,
		ImageClipBoardBtn,
		ImagePopupMenuButton,
		Gray,

		// the names TransWin uses for the same styles
		TextBox = TwoClickEditable,
		Text = TwoClickEditable,
		STRING = TwoClickEditable,
		TextLeft = TwoClickEditable,
		ReadOnlyCell = ReadOnly,
		CellReadOnly = ReadOnly,
		Enabled_Normal_NotEditable = ReadOnly,
		NumericNoEdit = ReadOnly,
		MultilineInfo = Static,
		Column = Static,
		Column2 = Static,
		Column4 = Static,
		SPIN = Spin,
		CHECKBOX = Checkbox,
		CheckboxColumn = Checkbox,
		POPUP_MENU = ComboList,
		PopupMenu = ComboList,
		DropDownList = ComboExclusive,
		ToleranceTypeCell = ComboExclusive,
		ViewTriggerCells = ComboEditRO,
		ComboBoxReadOnly = ComboEditRO,	// the name 013's plot property pages use
		ColumnGap = DeadCell,
		CoverLine = DeadCell,
		ColumnHeaders = ColumnHeader,
		ColumnHeaderSelected = ColumnHeader2Selected,
		StateBanner = TableBanner,
		SourceNameCells = RowHeader,
		SourceID = RowHeader,
		Digits0 = NumericEntry,
		Numbers3 = NumericEntry,
		// the names the COMTRADE channel grids use
		TextCell = TwoClickEditable,
		DecimalCell = NumericEntry,
		CustomSourceCell = Standard,
		SpaceRow = DeadCell
	}
}
