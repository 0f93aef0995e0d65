// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the arguments of columns taken from the grid.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRangeRemovedEventArgs : EventArgs
	{
	}

	public delegate void GridRangeRemovedEventHandler(object sender, GridRangeRemovedEventArgs e);
}
