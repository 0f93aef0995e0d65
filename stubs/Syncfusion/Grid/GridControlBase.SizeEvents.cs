// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid's size change, raised once per change from outside.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridControlBase
	{
		private bool m_bInSizeChanged;

		/// <summary>
		/// A size set by a SizeChanged listener (or the grid's own sizing) while the grid is still
		/// reporting a size change only lays out the scrollbars; the listeners are not called again
		/// from inside themselves, so two sizing rules settle on the last size set.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			if(m_bInSizeChanged)
			{
				UpdateScrollBars();
				return;
			}
			m_bInSizeChanged = true;
			try
			{
				base.OnSizeChanged(e);
			}
			finally
			{
				m_bInSizeChanged = false;
			}
		}
	}
}
