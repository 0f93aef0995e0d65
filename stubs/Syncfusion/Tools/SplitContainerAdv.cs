// Stand-in for Syncfusion.Windows.Forms.Tools.SplitContainerAdv (Essential Tools): the Windows Forms split
// container with a SplitterPanelAdv filling each side. Orientation names the way the panels are laid out:
// Vertical puts Panel1 above Panel2.
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools.Events;

namespace Syncfusion.Windows.Forms.Tools.Events
{
	public class SplitterMoveEventArgs : System.EventArgs
	{
		public SplitterMoveEventArgs(int iSplitX, int iSplitY)
		{
			SplitX = iSplitX;
			SplitY = iSplitY;
		}

		public int SplitX { get; private set; }
		public int SplitY { get; private set; }
	}

	public delegate void SplitterMoveEventHandler(object sender, SplitterMoveEventArgs e);
}

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class SplitContainerAdv : SplitContainer
	{
		private readonly SplitterPanelAdv m_oPanel1 = new SplitterPanelAdv();
		private readonly SplitterPanelAdv m_oPanel2 = new SplitterPanelAdv();
		private BrushInfo m_oBackgroundColor;

		public SplitContainerAdv()
		{
			m_oPanel1.Dock = DockStyle.Fill;
			m_oPanel2.Dock = DockStyle.Fill;
			base.Panel1.Controls.Add(m_oPanel1);
			base.Panel2.Controls.Add(m_oPanel2);
			base.SplitterMoved += base_SplitterMoved;
		}

		public new SplitterPanelAdv Panel1
		{
			get { return m_oPanel1; }
		}

		public new SplitterPanelAdv Panel2
		{
			get { return m_oPanel2; }
		}

		public new Orientation Orientation
		{
			get { return base.Orientation == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal; }
			set { base.Orientation = value == Orientation.Vertical ? Orientation.Horizontal : Orientation.Vertical; }
		}

		public BrushInfo BackgroundColor
		{
			get { return m_oBackgroundColor; }
			set
			{
				m_oBackgroundColor = value;
				Invalidate();
			}
		}

		/// <summary>Raised when the user has moved the splitter.</summary>
		public new event SplitterMoveEventHandler SplitterMoved;

		private bool m_bSettingDistance;

		/// <summary>Setting the distance in code moves the splitter without raising SplitterMoved.</summary>
		public new int SplitterDistance
		{
			get { return base.SplitterDistance; }
			set
			{
				m_bSettingDistance = true;
				try
				{
					base.SplitterDistance = value;
				}
				finally
				{
					m_bSettingDistance = false;
				}
			}
		}

		private void base_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if(SplitterMoved != null && !m_bSettingDistance)
				SplitterMoved(this, new SplitterMoveEventArgs(e.SplitX, e.SplitY));
		}

		/// <summary>
		/// Stored only: nothing in this stub reads HotBackgroundColor, HotExpandLine or Style,
		/// whereas in Syncfusion's SplitContainerAdv they change how the splitter is drawn.
		/// </summary>
		public BrushInfo HotBackgroundColor { get; set; }
		public Color HotExpandLine { get; set; }
		public Enums.Style Style { get; set; }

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
