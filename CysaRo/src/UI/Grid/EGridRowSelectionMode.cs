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
		// the names the older test-point grids use
		None = Disabled,
		RowExt = Single,
		RowSelection = Single,
		Ticked = Single,
		// the names 027's panels use for the same modes
		DisableSelection = Disabled,
		NoSelection = Disabled,
		SelectionDisallowed = Disabled,
		CellSelect = Disabled,
		CellRange = Disabled,
		One = Single,
		SingleSelect = Single,
		FullRowsSingleSelect = Single,
		HighlightSelectedRow = Single,
		OnlyClickedRow = Single,
		WholeRow = Single,
		MarkAfterFirstCol = Single,
		Partial = Single,
		MultipleRows = Multiple,
		AnyNonfrozenRows = Multiple,
		RowRange = Multiple,
		ExtendedCell = Multiple
	}
}
