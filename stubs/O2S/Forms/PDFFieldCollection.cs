// Stand-in for the O2S PDFView4NET field collection: the form's top-level fields, in document
// order, kept in step with the form's /Fields array.
using System.Collections;
using System.Collections.Generic;
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFFieldCollection : IEnumerable<PDFField>
    {
        private PDFForm m_oForm;
        private List<PDFField> m_cFields = new List<PDFField>();

        internal PDFFieldCollection(PDFForm oForm)
        {
            m_oForm = oForm;
            PdfArray aFields = oForm.AcroForm.Elements.GetArray("/Fields");
            for (int i = 0; aFields != null && i < aFields.Elements.Count; i++)
            {
                PdfDictionary oField = aFields.Elements.GetDictionary(i);
                if (oField != null)
                    m_cFields.Add(PDFField.Create(oForm, oField));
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

        public int IndexOf(PDFField oField)
        {
            return m_cFields.IndexOf(oField);
        }

        /// <summary>Takes the field off the form and its widgets off their pages.</summary>
        public void Remove(PDFField oField)
        {
            if (!m_cFields.Remove(oField))
                return;
            foreach (PDFFieldWidget oWidget in oField.Widgets)
                PDFForm.RemoveFromPage(oWidget);
            PDFForm.RemoveObject(m_oForm.AcroForm.Elements.GetArray("/Fields"), oField.Dictionary);
            m_oForm.NotifyChanged();
        }

        internal void Rebind(PdfArray aFields)
        {
            int iField = 0;
            for (int i = 0; aFields != null && i < aFields.Elements.Count; i++)
            {
                PdfDictionary oField = aFields.Elements.GetDictionary(i);
                if (oField != null)
                    m_cFields[iField++].Rebind(oField);
            }
        }

        internal void Add(PdfDictionary oField)
        {
            PdfArray aFields = m_oForm.AcroForm.Elements.GetArray("/Fields");
            if (aFields == null)
            {
                aFields = new PdfArray(m_oForm.AcroForm.Owner);
                m_oForm.AcroForm.Elements["/Fields"] = aFields;
            }
            aFields.Elements.Add(oField.Reference);
            m_cFields.Add(PDFField.Create(m_oForm, oField));
            m_oForm.NotifyChanged();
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
