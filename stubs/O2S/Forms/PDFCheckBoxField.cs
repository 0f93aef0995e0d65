// Stand-in for the O2S PDFView4NET check box field (its value is the state name, "Yes" or "Off").
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFCheckBoxField : PDFField
    {
        internal PDFCheckBoxField(PDFForm oForm, PdfDictionary oField)
            : base(oForm, oField)
        {
        }
    }
}
