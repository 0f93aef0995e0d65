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
		SpaceRow = DeadCell,
		// the names the signal generator grids use: a raised cell its button sits in, and the units choice list
		ButtonCell = Static,
		ListCombo = ComboExclusive,
		// the name the swing grids use
		ComboBoxEnabled = ComboBox,
		// the names the older test-point grids use
		NoInputsAndCentered = Static,
		FooterGradient = RowHeaderFooter,
		ROWTYPE = RowHeader,
		ENUM_PICKER = ComboExclusive,
		STX = ReadOnly,
		TableCell = TableBanner,
		// the names 027's panels (and 013's screens still out) use for the same styles
		ActionMenuCell = ComboList,
		AnyPositiveDouble = NumericEntry,
		ArrowButtonCell = TableBanner,
		ArrowDefault = Standard,
		AutoComplete = ComboAutoComplete,
		BUTTONENTRYCELL = Static,
		Binding = RowHeader,
		BlackHeaderAllLevels = RowHeader2,
		Blank = Standard,
		Bool = Checkbox,
		Boolean = Checkbox,
		Border = Static,
		BoundCheckboxReadWrite = Checkbox,
		BoundDropDownReadWrite = ComboExclusive,
		BrightText = ColumnHeader2,
		BrightYellow = TableBanner,
		BrowseButtonSmall = Static,
		BrushAmber = TableBanner,
		BrushAmberBackground = TableBanner,
		BrushAmberGrn = TableBanner,
		Button = Static,
		ButtonPushNoTracking = Static,
		CannotBeChanged = ReadOnly,
		CellProtected = ReadOnly,
		Center = Static,
		CenterBanner = TableBanner,
		CenterInHorz = Static,
		CenterTextBox = Standard,
		CenterTextCheckBox = Checkbox,
		Check = Checkbox,
		CheckBoxCell = Checkbox,
		Choice = ComboExclusive,
		ChoiceNumberedList = ComboExclusive,
		ColCtlDataCell = Standard,
		ColTitle1stStateNum = ColumnHeader2,
		ColTitleInverted = ColumnHeader2Selected,
		ColumnBanner = TableBanner,
		ColumnHeader1 = ColumnHeader,
		ColumnHeaderBlueGradient = ColumnHeader2BlueGradient,
		ColumnHeaderSmall = ColumnHeader3,
		Combo = ComboExclusive,
		ComboBoxIn = ComboExclusive,
		ComboEditableList = ComboEdit,
		ConfigureBtn = Static,
		DATA_NUMBER = NumericEntry,
		DATA_TEXT = TwoClickEditable,
		Data = Standard,
		DataCellLabelOnly = Static,
		DataCellUnitsLabel = Static,
		DataCellValue = Standard,
		DateRange = Static,
		Dead = DeadCell,
		DecimalTextBox = NumericEntry,
		Default = Standard,
		DefaultReadOnly = ReadOnly,
		DeleteButtonCell = Static,
		DisabledCell = ReadOnly,
		DisabledReadonly = ReadOnly,
		DisabledRowHeader = RowHeader4,
		Double = NumericEntry,
		DoubleDashes = ReadOnly,
		DoubleIn = NumericEntry,
		DropDown = ComboExclusive,
		Dropdown = ComboExclusive,
		DropdownEditor = ComboEdit,
		Editable = Standard,
		Editing = Standard,
		Empty = DeadCell,
		Enabled = Standard,
		EnabledField = Standard,
		EnumCell = ComboExclusive,
		EnumComboReadOnly = ComboEditRO,
		FileComboBox = ComboEdit,
		FixedValueTextControlGridPopUpText = ComboList,
		FixedValueTextControlGridText = Static,
		FormFieldData = Standard,
		FormFieldDataDisabled = ReadOnly,
		FormulaCell = Standard,
		GenericLineSpecial = Invisible,
		GenericRowHeader = RowHeader,
		GenericTextChoiceListWhite = ComboExclusive,
		GreyCell = ReadOnly,
		Grid = Standard,
		GridButtonHardCoded = Static,
		GridReadOnly = ReadOnly,
		GroupLabel = TableBanner,
		HdrColumnHeader = ColumnHeader,
		ImageButton = Image,
		Input = Standard,
		Int = NumericEntry,
		InvisibleBorders = Invisible,
		InvisibleDisabled = Invisible,
		InvisibleEnabled = InvisbleEnabled,
		InvisibleEnabled_2 = InvisbleEnabled,
		InvisibleNonCovered = InvisbleEnabled,
		KeepForReadOnly = ReadOnly,
		LabelCheckBox = Static,
		LabelLeft = Static,
		Labeled = Static,
		LabeledRowAndGray = RowHeader,
		LastGridCell = Static,
		LeftAligned = Static,
		LeftAlignedLightGreyBox = ReadOnly,
		LeftDoubleCell = NumericEntry,
		LeftHeaderDefault = RowHeader,
		LeftHeaderHandle = RowHeader,
		LeftPercentCell = NumericEntry,
		LightGrayBackground = ReadOnly,
		LimitedEditable = Standard,
		LimitedEditableSpecial = Standard,
		LineRight = Static,
		Literal = RowHeader,
		NUMERICSTARTERCELL = NumericEntry,
		NameCell = RowHeader,
		NonEditable = ReadOnly,
		NonEmptyCell = ReadOnly,
		Normal = Standard,
		NormalCell = Standard,
		NotApplicableNumeric = ReadOnly,
		NoteNoBorderGray = Footnote,
		NumberRO = ReadOnly,
		Numeric = NumericEntry,
		NumericCell = NumericEntry,
		PREParedIT = Standard,
		Param = Standard,
		PhaseElsCellGroupBottom = Invisible,
		PhaseElsColMainHeader = ColumnHeader,
		PopupMenuButton = ComboList,
		PopupMenuCell = ComboList,
		Pulldown = ComboExclusive,
		READONLYTEXTCELL = ReadOnly,
		ReadOnlyCentered = ReadOnly,
		ReadOnlyCheckEnd = ComboExclusive,	// 027 UsersPanel: the upload-level pick of a permissions row, changed by the admin
		ReadOnlyDropdown = ComboEditRO,
		ReadOnlyVery = Checkbox,	// 027 UsersPanel: the permission boxes of a permissions row, ticked by the admin
		ReadOnlyZeroAllowed = ReadOnly,
		RightAligned = Static,
		RowHeader1 = RowHeader,
		RowHeader3AllLevels = RowHeader3,
		RowHeader5 = RowHeader4,
		RowHeaderLabel = RowHeader,
		RowNotSelectable = Static,
		S_CELL_DATA = Standard,
		S_CELL_SELECT = ComboExclusive,
		S_CELL_SETTINGREF = Standard,
		Spacer = DeadCell,
		SpacerCol = DeadCell,
		StaticNumeric = Static,
		TableBannerInvis = Invisible,
		TableBannerLeftAligned = TableBanner,
		TableHeader2 = ColumnHeader2,
		TextLocked = ReadOnly,
		Toolbar = Static,
		TopStandardCell = Standard,
		TransparentGrayCtrl = Standard,
		TransparentGrayCtrlNoEdit = ReadOnly,
		Undefined = Standard,
		UneditableNumeric = ReadOnly,
		Unformatted = Standard,
		UomSymbol = Static,
		VBtnCentered = Static,
		VComboValue = ComboExclusive,
		VIntTextBoxValue = NumericEntry,
		ValueTerse = Standard,
		WizButtonGridCell = Static,
		WizGroupSpacingRow = DeadCell,
		WizInputGridCell = Standard,
		reference = Standard
	}
}
