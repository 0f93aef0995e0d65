using System.Drawing;

namespace Obsaro.Analysis.Calculator.Rendering
{
	/// <summary>
	/// Draws text turned about the centre of a rectangle.
	/// </summary>
	public static class RotatePaint
	{
		public static void DrawRotatedString(Graphics g, string sText, Font oFont, Brush oBrush, Rectangle rBounds, StringFormat oFormat, float fAngle)
		{
			System.Drawing.Drawing2D.GraphicsState oState = g.Save();
			g.TranslateTransform(rBounds.Left + rBounds.Width / 2f, rBounds.Top + rBounds.Height / 2f);
			g.RotateTransform(fAngle);
			g.DrawString(sText, oFont, oBrush, new RectangleF(-rBounds.Width / 2f, -rBounds.Height / 2f, rBounds.Width, rBounds.Height), oFormat);
			g.Restore(oState);
		}
	}
}
