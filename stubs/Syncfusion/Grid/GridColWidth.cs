// Stand-in for Syncfusion.Windows.Forms.Grid.GridColWidth (Essential Grid): the width of one column, set at design
// time through the grid's ColWidthEntries.
namespace Syncfusion.Windows.Forms.Grid
{
	public class GridColWidth : GridRowColSizeEntry
	{
		public GridColWidth(int ixCol, int iWidth) : base(ixCol, iWidth)
		{
		}

		public int ColIndex { get { return Index; } }
		public int Width { get { return Size; } }
	}
}
