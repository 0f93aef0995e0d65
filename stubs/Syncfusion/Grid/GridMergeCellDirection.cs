// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): whether a cell merges with equal neighbours. The
// stand-in merges no cells; the style keeps the setting.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	[Flags]
	public enum GridMergeCellDirection
	{
		None = 0,
		ColumnsInRow = 1,
		RowsInColumn = 2
	}

	public partial class GridStyleInfo
	{
		public GridMergeCellDirection MergeCell { get { return Get("MergeCell", GridMergeCellDirection.None); } set { Set("MergeCell", value); } }
	}
}
