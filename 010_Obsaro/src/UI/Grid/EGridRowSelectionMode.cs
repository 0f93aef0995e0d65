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
		Ticked = Single
	}
}
