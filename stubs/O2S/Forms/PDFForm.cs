// Stand-in for the O2S PDFView4NET form: the fields of a document's interactive form.
using PdfSharp.Pdf.AcroForms;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFForm
    {
        private PDFFieldCollection m_cFields;

        internal PDFForm(PdfAcroForm oAcroForm)
        {
            m_cFields = new PDFFieldCollection(oAcroForm);
        }

        public PDFFieldCollection Fields
        {
            get { return m_cFields; }
        }
    }
}
