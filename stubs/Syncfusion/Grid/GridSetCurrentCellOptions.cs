// Stand-in for Syncfusion.Windows.Forms.Grid.GridSetCurrentCellOptions (Essential Grid): how GridCurrentCell.MoveTo
// moves the current cell; the stand-in moves it alike for each.
namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridSetCurrentCellOptions
	{
		None,
		OverrideCurrentCellBehavior
	}
}
