// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): an edit left in the current cell is kept when the focus leaves the grid.
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridControlBase
	{
		/// <summary>
		/// The focus leaving the grid for another control of its window (a dialog's OK clicked while
		/// a cell is still in edit) ends the cell's edit keeping it; a refused edit keeps the focus.
		/// </summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if(!e.Cancel && !m_oCurrentCell.Deactivate(false))
				e.Cancel = true;
		}
	}
}
