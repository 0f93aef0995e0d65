// Stand-in for the O2S PDFView4NET text alignment (the PDF /Q values).
namespace O2S.Components.PDFView4NET.Forms
{
    public enum PDFFieldTextAlign
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
}
