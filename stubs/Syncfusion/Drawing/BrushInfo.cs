// Stand-in for Syncfusion.Drawing (Essential Studio): the brush description that grid cells and panels fill with.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
	public enum GradientStyle
	{
		None,
		Vertical,
		Horizontal,
		ForwardDiagonal,
		BackwardDiagonal
	}

	public class BrushInfo
	{
		private GradientStyle m_eGradient;
		private Color m_oBackColor;
		private Color m_oForeColor;

		/// <summary>An empty brush: nothing is painted with it.</summary>
		public BrushInfo()
			: this(Color.Empty)
		{
		}

		public BrushInfo(Color oColor)
		{
			m_eGradient = GradientStyle.None;
			m_oBackColor = m_oForeColor = oColor;
		}

		public BrushInfo(GradientStyle eStyle, Color oStart, Color oEnd)
		{
			m_eGradient = eStyle;
			m_oForeColor = oStart;
			m_oBackColor = oEnd;
		}

		public GradientStyle GradientStyle { get { return m_eGradient; } }
		public Color BackColor { get { return m_oBackColor; } }
		public Color ForeColor { get { return m_oForeColor; } }

		/// <summary>Fills a rectangle with this brush: a plain colour or a two-colour gradient.</summary>
		public void Fill(Graphics g, Rectangle r)
		{
			if(r.Width <= 0 || r.Height <= 0)
				return;
			if(m_eGradient == GradientStyle.None)
			{
				using(SolidBrush b = new SolidBrush(m_oBackColor))
					g.FillRectangle(b, r);
				return;
			}
			LinearGradientMode eMode = m_eGradient == GradientStyle.Vertical ? LinearGradientMode.Vertical
				: m_eGradient == GradientStyle.Horizontal ? LinearGradientMode.Horizontal
				: m_eGradient == GradientStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal : LinearGradientMode.BackwardDiagonal;
			using(LinearGradientBrush b = new LinearGradientBrush(r, m_oForeColor, m_oBackColor, eMode))
				g.FillRectangle(b, r);
		}
	}
}
