// Stand-in for Syncfusion.Windows.Forms.Tools.SplitContainerAdv (Essential Tools), continued: the fixed and the
// collapsed side. A collapsed side's panel is hidden; showing it again (Show()) expands the side.
using System;

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class SplitContainerAdv
	{
		private bool m_bPanelsHooked;
		private bool m_bCollapsing;

		public new Enums.FixedPanel FixedPanel
		{
			get { return (Enums.FixedPanel)(int)base.FixedPanel; }
			set { base.FixedPanel = (System.Windows.Forms.FixedPanel)(int)value; }
		}

		public Enums.CollapsedPanel CollapsedPanel
		{
			get { return Panel1Collapsed ? Enums.CollapsedPanel.Panel1 : Panel2Collapsed ? Enums.CollapsedPanel.Panel2 : Enums.CollapsedPanel.None; }
			set
			{
				if(!m_bPanelsHooked)
				{
					m_bPanelsHooked = true;
					Panel1.VisibleChanged += panel_VisibleChanged;
					Panel2.VisibleChanged += panel_VisibleChanged;
				}
				m_bCollapsing = true;
				Panel1.Visible = value != Enums.CollapsedPanel.Panel1;
				Panel2.Visible = value != Enums.CollapsedPanel.Panel2;
				Panel1Collapsed = value == Enums.CollapsedPanel.Panel1;
				Panel2Collapsed = value == Enums.CollapsedPanel.Panel2;
				m_bCollapsing = false;
			}
		}

		private void panel_VisibleChanged(object sender, EventArgs e)
		{
			// The panel's own Visible reads false while its side is collapsed, so any change
			// outside CollapsedPanel is taken as Show().
			if(m_bCollapsing)
				return;
			if(sender == Panel1 && Panel1Collapsed)
				Panel1Collapsed = false;
			else if(sender == Panel2 && Panel2Collapsed)
				Panel2Collapsed = false;
		}
	}
}
