// Stand-in for Syncfusion.Pdf.Graphics.PdfImage (Essential PDF): an image that can be drawn on a page.
using PdfSharp.Drawing;

namespace Syncfusion.Pdf.Graphics
{
	public abstract class PdfImage
	{
		internal abstract XImage Image { get; }
	}
}
