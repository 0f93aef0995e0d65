// Stand-in for the O2S PDFView4NET text box field.
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFTextBoxField : PDFField
    {
        internal PDFTextBoxField(PdfAcroForm oAcroForm, PdfDictionary oField)
            : base(oAcroForm, oField)
        {
        }
    }
}
