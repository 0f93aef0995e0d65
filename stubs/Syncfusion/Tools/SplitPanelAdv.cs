// Stand-in for Syncfusion.Windows.Forms.Tools.SplitPanelAdv (Essential Tools): the panel type of a split
// container's sides, filled with a BrushInfo; SplitterPanelAdv is one.
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	public class SplitPanelAdv : Panel
	{
		private BrushInfo m_oBackgroundColor;

		public BrushInfo BackgroundColor
		{
			get { return m_oBackgroundColor; }
			set
			{
				m_oBackgroundColor = value;
				Invalidate();
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if(m_oBackgroundColor == null)
			{
				base.OnPaintBackground(e);
				return;
			}
			m_oBackgroundColor.Fill(e.Graphics, ClientRectangle);
		}
	}
}
