// Stand-in for Syncfusion.Pdf.PdfPageBase (Essential PDF): a page and the graphics that draw on it.
using PdfSharp.Pdf;

namespace Syncfusion.Pdf
{
	public class PdfPageBase
	{
		private PdfPage m_oPage;
		private Graphics.PdfGraphics m_oGraphics;

		internal PdfPageBase(PdfPage oPage)
		{
			m_oPage = oPage;
		}

		public Graphics.PdfGraphics Graphics
		{
			get
			{
				if (m_oGraphics == null)
					m_oGraphics = new Graphics.PdfGraphics(m_oPage);
				return m_oGraphics;
			}
		}

		internal void Flush()
		{
			if (m_oGraphics != null)
				m_oGraphics.Dispose();
			m_oGraphics = null;
		}
	}
}
