// Stand-in for the O2S PDFView4NET check box symbols (the ZapfDingbats characters a check box
// draws when checked).
namespace O2S.Components.PDFView4NET.Forms
{
    public enum PDFCheckSymbolStyle
    {
        Check,
        Circle,
        Cross,
        Diamond,
        Square,
        Star
    }
}
