// Stand-in for Syncfusion.Windows.Forms.Tools.AutoLabel (Essential Tools): the Windows Forms label; given a labeled
// control it keeps itself at DX, DY from that control's location.
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class AutoLabel : Label
	{
		private Control m_oLabeledControl;
		private int m_iDX;
		private int m_iDY;

		public int DX
		{
			get { return m_iDX; }
			set { m_iDX = value; FollowLabeledControl(); }
		}

		public int DY
		{
			get { return m_iDY; }
			set { m_iDY = value; FollowLabeledControl(); }
		}

		public Control LabeledControl
		{
			get { return m_oLabeledControl; }
			set
			{
				if(m_oLabeledControl != null)
					m_oLabeledControl.LocationChanged -= new EventHandler(LabeledControl_LocationChanged);
				m_oLabeledControl = value;
				if(m_oLabeledControl != null)
					m_oLabeledControl.LocationChanged += new EventHandler(LabeledControl_LocationChanged);
				FollowLabeledControl();
			}
		}

		private void LabeledControl_LocationChanged(object sender, EventArgs e)
		{
			FollowLabeledControl();
		}

		private void FollowLabeledControl()
		{
			if(m_oLabeledControl != null)
				Location = new System.Drawing.Point(m_oLabeledControl.Left + m_iDX, m_oLabeledControl.Top + m_iDY);
		}
	}
}
