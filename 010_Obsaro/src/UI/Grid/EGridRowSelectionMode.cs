namespace Obsaro.UI.Grid
{
	public enum EGridRowSelectionMode
	{
		/// <summary>
		/// Disabled is zero, so a default-initialized grid allows no row selection.
		/// </summary>
		Disabled,
		Single,
		Multiple,
		SingleRow = Single,
		// the names 027's panels use for the same modes
		DisableSelection = Disabled,
		NoSelection = Disabled,
		None = Disabled,
		SelectionDisallowed = Disabled,
		CellSelect = Disabled,
		CellRange = Disabled,
		One = Single,
		SingleSelect = Single,
		FullRowsSingleSelect = Single,
		HighlightSelectedRow = Single,
		OnlyClickedRow = Single,
		RowSelection = Single,
		WholeRow = Single,
		MarkAfterFirstCol = Single,
		Partial = Single,
		MultipleRows = Multiple,
		AnyNonfrozenRows = Multiple,
		RowExt = Multiple,
		RowRange = Multiple,
		ExtendedCell = Multiple,
		Ticked = Multiple
	}
}
