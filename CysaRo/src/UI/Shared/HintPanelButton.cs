using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A button of a hint panel: the text, the click handler and a tag saying which hint it is.
	/// A pulldown button draws an arrow at its right and is handled by its click handler like any other;
	/// while that click is handled, IsPulldown tells whether it hit the arrow (the handler then opens
	/// the button's menu) or the main part.
	/// </summary>
	public class HintPanelButton : Button, IHintButton
	{
		private bool m_bIsPulldown;
		private bool m_bArrowHit;
		protected static readonly int PULLDOWN_WIDTH = 14;

		/// <summary>
		/// The size new buttons take (some languages need taller buttons).
		/// </summary>
		public static Size DefaultButtonSize { get; set; } = new Size(75, 26);

		public HintPanelButton()
		{
			Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
			Height = DefaultButtonSize.Height;
			UseVisualStyleBackColor = true;
		}

		public HintPanelButton(IContainer oContainer) : this()
		{
			if(oContainer != null)
				oContainer.Add(this);
		}

		public HintPanelButton(string sText, EventHandler oClickHandler) : this(sText, oClickHandler, null, false)
		{
		}

		public HintPanelButton(string sText, EventHandler oClickHandler, object oTag) : this(sText, oClickHandler, oTag, false)
		{
		}

		public HintPanelButton(string sText, EventHandler oClickHandler, object oTag, bool bIsPulldown) : this()
		{
			Text = sText;
			Tag = oTag;
			m_bIsPulldown = bIsPulldown;
			if(oClickHandler != null)
				Click += oClickHandler;
			AutofitToText();
		}

		[DefaultValue(false)]
		public bool IsPulldown
		{
			get { return m_bIsPulldown && m_bArrowHit; }
			set { m_bIsPulldown = value; Invalidate(); }
		}

		/// <summary>
		/// The width of the button without its pulldown arrow.
		/// </summary>
		public int MainButtonWidth
		{
			get { return Width - (m_bIsPulldown ? PULLDOWN_WIDTH : 0); }
			set { Width = value + (m_bIsPulldown ? PULLDOWN_WIDTH : 0); }
		}

		/// <summary>
		/// Sizes the button to its text, plus room for the pulldown arrow.
		/// </summary>
		public void AutofitToText()
		{
			Size oText = TextRenderer.MeasureText(Text ?? string.Empty, Font);
			Width = oText.Width + 20 + (m_bIsPulldown ? PULLDOWN_WIDTH : 0);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_bArrowHit = e.X >= Width - PULLDOWN_WIDTH;
			base.OnMouseDown(e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			m_bArrowHit = false;
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if(m_bIsPulldown)
			{
				int x = Width - PULLDOWN_WIDTH;
				int y = Height / 2 - 2;
				Point[] aoArrow = new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) };
				pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, aoArrow);
			}
		}
	}
}
