// Stand-in for the O2S PDFView4NET CheckBox field widget.
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFCheckBoxWidget : PDFFieldWidget
    {
        internal PDFCheckBoxWidget(PDFField oField, PdfDictionary oWidget)
            : base(oField, oWidget)
        {
        }
    }
}
