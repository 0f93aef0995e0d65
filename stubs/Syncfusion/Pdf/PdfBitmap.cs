// Stand-in for Syncfusion.Pdf.Graphics.PdfBitmap (Essential PDF): an image file (JPEG, PNG, BMP) to draw on a page.
using PdfSharp.Drawing;

namespace Syncfusion.Pdf.Graphics
{
	public class PdfBitmap : PdfImage
	{
		private XImage m_oImage;

		public PdfBitmap(string sPath)
		{
			m_oImage = XImage.FromFile(sPath);
		}

		internal override XImage Image
		{
			get { return m_oImage; }
		}
	}
}
