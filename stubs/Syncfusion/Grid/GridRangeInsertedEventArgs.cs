// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the arguments of columns added to the grid.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRangeInsertedEventArgs : EventArgs
	{
	}

	public delegate void GridRangeInsertedEventHandler(object sender, GridRangeInsertedEventArgs e);
}
