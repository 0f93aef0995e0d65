// Stand-in for Syncfusion.Windows.Forms.Tools.GradientPanel (Essential Tools): a panel filled with a BrushInfo
// (plain colour or two-colour gradient) and drawn with a 3D or single-line border.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	public class GradientPanel : Panel, ISupportInitialize
	{
		private BrushInfo m_oBackgroundColor;
		private Border3DStyle m_eBorder3DStyle = Border3DStyle.Sunken;
		private ButtonBorderStyle m_eBorderSingle = ButtonBorderStyle.Solid;
		private Color m_oBorderColor = SystemColors.ControlDark;

		public GradientPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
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

		public Border3DStyle Border3DStyle
		{
			get { return m_eBorder3DStyle; }
			set
			{
				m_eBorder3DStyle = value;
				Invalidate();
			}
		}

		public ButtonBorderStyle BorderSingle
		{
			get { return m_eBorderSingle; }
			set
			{
				m_eBorderSingle = value;
				Invalidate();
			}
		}

		public Color BorderColor
		{
			get { return m_oBorderColor; }
			set
			{
				m_oBorderColor = value;
				Invalidate();
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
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

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(BorderStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, m_eBorder3DStyle);
			else if(BorderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, m_oBorderColor, m_eBorderSingle);
		}
	}
}
