// Stand-in for the O2S PDFView4NET border styles (the PDF /BS /S names S, D, B, I, U in order).
namespace O2S.Components.PDFView4NET.Annotations
{
    public enum PDFBorderStyle
    {
        Solid,
        Dashed,
        Beveled,
        Inset,
        Underline
    }
}
