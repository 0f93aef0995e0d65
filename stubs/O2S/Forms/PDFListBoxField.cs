// Stand-in for the O2S PDFView4NET list box field.
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFListBoxField : PDFListField
    {
        internal PDFListBoxField(PDFForm oForm, PdfDictionary oField)
            : base(oForm, oField)
        {
        }
    }
}
