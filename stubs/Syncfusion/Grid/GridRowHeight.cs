// Stand-in for Syncfusion.Windows.Forms.Grid.GridRowHeight (Essential Grid): the height of one row, set at design
// time through the grid's RowHeightEntries.
namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRowHeight : GridRowColSizeEntry
	{
		public GridRowHeight(int ixRow, int iHeight) : base(ixRow, iHeight)
		{
		}
	}
}
