// Stand-in for Syncfusion.Windows.Forms.Tools.SplitterPanelAdv (Essential Tools): one side of a SplitContainerAdv,
// a panel filled with a BrushInfo.
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	public class SplitterPanelAdv : Panel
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
