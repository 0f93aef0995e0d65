// Stand-in for the O2S PDFView4NET ListBox field widget.
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFListBoxWidget : PDFFieldWidget
    {
        internal PDFListBoxWidget(PDFField oField, PdfDictionary oWidget)
            : base(oField, oWidget)
        {
        }
    }
}
