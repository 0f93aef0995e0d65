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
		DotsButton,
		ActionButton,
		TritonRowButtonModel,
		TextBoxButtonModel,
		SelectOnlyRatio,
		Button,
		Cross,
		AddControl,
		ConfirmDeleteSmall
	}
}
