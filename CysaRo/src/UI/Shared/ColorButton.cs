using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A round, gradient-filled button. Its State picks the colour pair: Normal paints NormalColorA
	/// to NormalColorB, Active paints HoverColorA to HoverColorB. With Blink set it alternates
	/// between the BlinkOn and BlinkOff colours.
	/// </summary>
	public class ColorButton : Control
	{
		public enum ColorButtonStates { Normal, Active }
		public enum ButtonStyles { Graphics, Text }
		public enum GradientStyles { NorthSouth, EastWest }
		public enum SmoothingQualities { None, Low, High }

		private ColorButtonStates m_eState = ColorButtonStates.Normal;
		private bool m_bBlink;
		private bool m_bBlinkOn;
		private readonly Timer m_oBlinkTimer = new Timer();

		public ColorButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			m_oBlinkTimer.Tick += new EventHandler(blinkTimer_Tick);
		}

		public bool Active { get; set; }
		public ButtonStyles ButtonStyle { get; set; }
		public GradientStyles GradientStyle { get; set; }
		public SmoothingQualities SmoothingQuality { get; set; }
		public Color NormalColorA { get; set; }
		public Color NormalColorB { get; set; }
		public Color NormalBorderColor { get; set; }
		public Color HoverColorA { get; set; }
		public Color HoverColorB { get; set; }
		public Color HoverBorderColor { get; set; }
		public Color BlinkOnColorA { get; set; }
		public Color BlinkOnColorB { get; set; }
		public Color BlinkOffColorA { get; set; }
		public Color BlinkOffColorB { get; set; }
		public int BlinkOnTime { get; set; }
		public int BlinkOffTime { get; set; }
		public bool ShowHorizontalLine { get; set; }
		public Color HorizontalLineColor { get; set; }
		public int HorizontalLineWidth { get; set; }
		public int HorizontalLineY { get; set; }
		/// <summary>
		/// With SigmaBellShape the gradient peaks in the middle; the factor places the peak (0..1).
		/// </summary>
		public bool SigmaBellShape { get; set; }
		public float SigmaBellShapeFactor { get; set; }

		public ColorButtonStates State
		{
			get { return m_eState; }
			set
			{
				if (m_eState == value) return;
				m_eState = value;
				Invalidate();
			}
		}

		public bool Blink
		{
			get { return m_bBlink; }
			set
			{
				m_bBlink = value;
				m_bBlinkOn = true;
				m_oBlinkTimer.Interval = Math.Max(1, BlinkOnTime);
				m_oBlinkTimer.Enabled = value && BlinkOnTime > 0 && BlinkOffTime > 0;
				Invalidate();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Color oColorA, oColorB, oBorder;
			if (m_bBlink && m_oBlinkTimer.Enabled)
			{
				oColorA = m_bBlinkOn ? BlinkOnColorA : BlinkOffColorA;
				oColorB = m_bBlinkOn ? BlinkOnColorB : BlinkOffColorB;
				oBorder = NormalBorderColor;
			}
			else if (m_eState == ColorButtonStates.Active)
			{
				oColorA = HoverColorA; oColorB = HoverColorB; oBorder = HoverBorderColor;
			}
			else
			{
				oColorA = NormalColorA; oColorB = NormalColorB; oBorder = NormalBorderColor;
			}

			Graphics g = e.Graphics;
			g.SmoothingMode = (SmoothingQuality == SmoothingQualities.High) ? SmoothingMode.AntiAlias
				: (SmoothingQuality == SmoothingQualities.Low) ? SmoothingMode.HighSpeed : SmoothingMode.None;
			Rectangle oRect = new Rectangle(0, 0, Width - 1, Height - 1);
			if (oRect.Width < 1 || oRect.Height < 1) return;

			float fAngle = (GradientStyle == GradientStyles.NorthSouth) ? 90F : 0F;
			using (LinearGradientBrush oBrush = new LinearGradientBrush(oRect, oColorA, oColorB, fAngle))
			{
				if (SigmaBellShape)
					oBrush.SetSigmaBellShape(SigmaBellShapeFactor);
				g.FillEllipse(oBrush, oRect);
			}
			if (oBorder.A > 0)
			{
				using (Pen oPen = new Pen(oBorder))
					g.DrawEllipse(oPen, oRect);
			}
			if (ShowHorizontalLine && HorizontalLineWidth > 0)
			{
				using (Pen oPen = new Pen(HorizontalLineColor, HorizontalLineWidth))
					g.DrawLine(oPen, 0, HorizontalLineY, Width, HorizontalLineY);
			}
			if (!string.IsNullOrEmpty(Text))
			{
				TextRenderer.DrawText(g, Text, Font, oRect, ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
		}

		private void blinkTimer_Tick(object sender, EventArgs e)
		{
			m_bBlinkOn = !m_bBlinkOn;
			m_oBlinkTimer.Interval = Math.Max(1, m_bBlinkOn ? BlinkOnTime : BlinkOffTime);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_oBlinkTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}
