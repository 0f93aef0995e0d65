// Stand-in for Syncfusion.Pdf.Graphics.PdfGraphics (Essential PDF): draws images on a page, in points from
// the page's top left corner (PDFsharp's XGraphics appended to the page's content).
using System;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Syncfusion.Pdf.Graphics
{
	public class PdfGraphics : IDisposable
	{
		private PdfPage m_oPage;
		private XGraphics m_oGraphics;

		internal PdfGraphics(PdfPage oPage)
		{
			m_oPage = oPage;
		}

		public void DrawImage(PdfImage oImage, float flX, float flY, float flWidth, float flHeight)
		{
			if (m_oGraphics == null)
				m_oGraphics = XGraphics.FromPdfPage(m_oPage, XGraphicsPdfPageOptions.Append);
			m_oGraphics.DrawImage(oImage.Image, flX, flY, flWidth, flHeight);
		}

		public void Dispose()
		{
			if (m_oGraphics != null)
				m_oGraphics.Dispose();
			m_oGraphics = null;
		}
	}
}
