// Stand-in for the O2S PDFView4NET drop-down list (combo box) field.
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFDropDownListField : PDFListField
    {
        internal PDFDropDownListField(PDFForm oForm, PdfDictionary oField)
            : base(oForm, oField)
        {
        }
    }
}
