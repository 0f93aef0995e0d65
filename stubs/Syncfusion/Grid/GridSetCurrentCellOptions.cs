// Stand-in for Syncfusion.Windows.Forms.Grid.GridSetCurrentCellOptions (Essential Grid): how GridCurrentCell.MoveTo
// moves the current cell: SetFocus also focuses the grid, ForceRefresh redraws it; the others move it alike.
namespace Syncfusion.Windows.Forms.Grid
{
	[System.Flags]
	public enum GridSetCurrentCellOptions
	{
		None = 0,
		OverrideCurrentCellBehavior = 1,
		SetFocus = 2,
		ForceRefresh = 4
	}
}
