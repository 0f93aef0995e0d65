// Stand-in for Syncfusion.Pdf.Graphics.PdfTextAlignment (Essential PDF). The values are the PDF quadding (/Q) codes.
namespace Syncfusion.Pdf.Graphics
{
	public enum PdfTextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2
	}
}
