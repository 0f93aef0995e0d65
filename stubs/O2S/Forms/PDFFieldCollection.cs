// Stand-in for the O2S PDFView4NET field collection: the form's top-level fields, in document order.
using System.Collections;
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFFieldCollection : IEnumerable<PDFField>
    {
        private List<PDFField> m_cFields = new List<PDFField>();

        internal PDFFieldCollection(PdfAcroForm oAcroForm)
        {
            PdfArray aFields = oAcroForm.Elements.GetArray("/Fields");
            for (int i = 0; aFields != null && i < aFields.Elements.Count; i++)
            {
                PdfDictionary oField = aFields.Elements.GetDictionary(i);
                if (oField != null)
                    m_cFields.Add(PDFField.Create(oAcroForm, oField));
            }
        }

        public int Count
        {
            get { return m_cFields.Count; }
        }

        public PDFField this[int iIndex]
        {
            get { return m_cFields[iIndex]; }
        }

        public IEnumerator<PDFField> GetEnumerator()
        {
            return m_cFields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_cFields.GetEnumerator();
        }
    }
}
