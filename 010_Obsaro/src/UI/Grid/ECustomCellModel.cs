namespace Obsaro.UI.Grid
{
	public enum ECustomCellModel
	{
		/// <summary>
		/// None is zero so a default-initialized cell uses no custom model.
		/// </summary>
		None,
		/// <summary>
		/// Implicit values follow declaration order; insert new models at the end if any code
		/// stores these numbers.
		/// </summary>
		RemoveItemCellModel,
		RemoveMultiCellModel,
		AddItemCellModel,
		AddMultiCellModel,
		AttachCellModel,
		ExtendItemCellModel,
		ResizeLRCellModel,
		AddRemoveItemCellModel,
		EllipsisCellModel,
		ComboEllipsisCellModel,
		DropdownCellModel,
		DecimalUpDownCellModel,
		EvroviaProbesCellModel,
		PlotOverlaysCellModel,
		UndoCellModel,
		RedoCellModel,
		DownloadCellModel,
		FillDownCellModel,
		HelpCellModel,
		FindCellModel,
		Image,
		Hotspot,
		NavigateButton,
		BitmapButtonCell,
		OverlayButtonCell,
		DataBoundTextButton,
		ColorSelector,
		// names the test and signal screens use
		DotsButton,
		ActionButton,
		TritonRowButtonModel,
		TextBoxButtonModel,
		SelectOnlyRatio,
		Button,
		Cross,
		AddControl,
		ConfirmDeleteSmall,

		// the names TransWin uses for the same cell models
		CommandList = DropdownCellModel,
		DropDownButton = DropdownCellModel,
		BitmapControl = BitmapButtonCell,
		CloseXButton = RemoveItemCellModel,
		RemoveButton = RemoveItemCellModel,
		ListRemoveButton = RemoveItemCellModel,
		RemovableText = RemoveItemCellModel,
		ListAppendButton = AddItemCellModel,
		AddableString = AddItemCellModel,
		AddRemoveCombo = AddRemoveItemCellModel,
		ReferenceClickableLink = Hotspot,
		NavigableString = NavigateButton,
		Advanced = EllipsisCellModel,
		Selector = EllipsisCellModel,
		InputTypeEdit = ComboEllipsisCellModel,
		ImagePopUp = Image,

		// the names the COMTRADE channel grids use
		InfoButton = HelpCellModel,
		CustomAssignmentMenu = DropdownCellModel,
		DeleteButton = RemoveItemCellModel,
		CustomAddButton = AddItemCellModel,

		// the names 013's arc angles dialog uses
		BUTTON_ADDITIONAL = AddItemCellModel,
		BUTTON_DELETE = RemoveItemCellModel
	}
}
