// Stand-in for Syncfusion.Windows.Forms.CancelMouseEventArgs (Essential Studio): the mouse event behind a popup,
// which a handler may cancel.
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	public delegate void CancelMouseEventHandler(object sender, CancelMouseEventArgs e);

	public class CancelMouseEventArgs : CancelEventArgs
	{
		private readonly MouseEventArgs m_oMouseEventArgs;

		public CancelMouseEventArgs(MouseEventArgs oMouseEventArgs)
		{
			m_oMouseEventArgs = oMouseEventArgs;
		}

		public MouseEventArgs MouseEventArgs
		{
			get { return m_oMouseEventArgs; }
		}
	}
}
