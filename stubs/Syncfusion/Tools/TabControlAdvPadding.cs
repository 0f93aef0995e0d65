// Stand-in for Syncfusion.Windows.Forms.Tools (Essential Tools): the tab control's Padding, a Point like the WinForms
// tab control's: the room left and right of each tab's text (and above/below it).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class TabControlAdv
	{
		private Point m_oTabPadding = new Point(6, 3);

		public new Point Padding
		{
			get { return m_oTabPadding; }
			set
			{
				m_oTabPadding = value;
				Invalidate();
			}
		}
	}
}
