// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the arguments of a click on a push-button cell.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridCellPushButtonClickEventArgs : GridCellClickEventArgs
	{
		public GridCellPushButtonClickEventArgs(int rowIndex, int colIndex, MouseEventArgs e)
			: base(rowIndex, colIndex, e)
		{
		}
	}

	public delegate void GridCellPushButtonClickEventHandler(object sender, GridCellPushButtonClickEventArgs e);
}
