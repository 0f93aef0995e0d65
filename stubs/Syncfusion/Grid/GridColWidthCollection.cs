// Stand-in for Syncfusion.Windows.Forms.Grid.GridColWidthCollection (Essential Grid): the widths of a grid's columns
// as read at one time; entries added to it are given to the grid's columns.
namespace Syncfusion.Windows.Forms.Grid
{
	public class GridColWidthCollection : GridRowColEntriesCollection<GridColWidth>
	{
		internal GridColWidthCollection(GridModel oModel) : base(o => oModel.ColWidths[o.Index] = o.Size)
		{
			for(int ixCol = 0; ixCol <= oModel.ColCount; ixCol++)
				Hold(new GridColWidth(ixCol, oModel.ColWidths[ixCol]));
		}
	}
}
