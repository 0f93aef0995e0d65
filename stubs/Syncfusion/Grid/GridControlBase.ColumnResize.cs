// Stand-in for Syncfusion.Windows.Forms.Grid.GridControlBase (Essential Grid): whether a column can be sized by
// dragging the boundary of any of its cells. The stand-in sizes columns from header cells only, as when it is false.
namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridControlBase
	{
		public bool AllowColumnResizeUsingCellBoundaries { get; set; }
	}
}
