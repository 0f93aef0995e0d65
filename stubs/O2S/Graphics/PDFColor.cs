// Stand-in for the O2S PDFView4NET colour: a colour as a PDF colour array gives it
// ([] none, [gray], [r g b] or [c m y k], each part 0..1).
using System.Drawing;
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Graphics
{
    public abstract class PDFColor
    {
        public abstract Color ToGdiColor();

        internal static PDFColor FromArray(PdfArray aColor)
        {
            int iCount = aColor != null ? aColor.Elements.Count : 0;
            if (iCount == 1)
            {
                int iGray = Part(aColor, 0);
                return new PDFRgbColor(Color.FromArgb(iGray, iGray, iGray));
            }
            if (iCount == 3)
                return new PDFRgbColor(Color.FromArgb(Part(aColor, 0), Part(aColor, 1), Part(aColor, 2)));
            if (iCount == 4)
            {
                double dK = 1 - aColor.Elements.GetReal(3);
                return new PDFRgbColor(Color.FromArgb(
                    (int)(255 * (1 - aColor.Elements.GetReal(0)) * dK),
                    (int)(255 * (1 - aColor.Elements.GetReal(1)) * dK),
                    (int)(255 * (1 - aColor.Elements.GetReal(2)) * dK)));
            }
            return new PDFRgbColor(Color.Transparent);
        }

        internal static PdfArray ToArray(PdfDocument oDocument, Color oColor)
        {
            return new PdfArray(oDocument, new PdfReal(oColor.R / 255.0), new PdfReal(oColor.G / 255.0), new PdfReal(oColor.B / 255.0));
        }

        private static int Part(PdfArray aColor, int iIndex)
        {
            return (int)(aColor.Elements.GetReal(iIndex) * 255 + 0.5);
        }
    }
}
