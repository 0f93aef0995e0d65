// Stand-in for the O2S PDFView4NET DropDownList field widget.
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFDropDownListWidget : PDFFieldWidget
    {
        internal PDFDropDownListWidget(PDFField oField, PdfDictionary oWidget)
            : base(oField, oWidget)
        {
        }
    }
}
