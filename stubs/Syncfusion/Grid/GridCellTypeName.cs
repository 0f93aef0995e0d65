// Stand-in for Syncfusion.Windows.Forms.Grid.GridCellTypeName (Essential Grid): the names of the cell types a
// style's CellType takes.
namespace Syncfusion.Windows.Forms.Grid
{
	public static class GridCellTypeName
	{
		/// <summary>A cell showing the control of its style.</summary>
		public const string Control = "Control";
		/// <summary>A cell showing its value that takes no edit.</summary>
		public const string Static = "Static";
	}
}
