// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the rows and columns hidden at design time through the
// grid's RowHiddenEntries and ColHiddenEntries.
namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRowHidden : GridRowColEntry
	{
		public GridRowHidden(int ixRow) : base(ixRow)
		{
		}
	}

	public class GridColHidden : GridRowColEntry
	{
		public GridColHidden(int ixCol) : base(ixCol)
		{
		}
	}
}
