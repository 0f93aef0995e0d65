// Stand-in for the O2S PDFView4NET widget list of a field: its /Kids, or the field itself when
// field and widget share one dictionary.
using System.Collections;
using System.Collections.Generic;
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFFieldWidgetCollection : IEnumerable<PDFFieldWidget>
    {
        private PDFField m_oField;
        private List<PDFFieldWidget> m_cWidgets = new List<PDFFieldWidget>();

        internal PDFFieldWidgetCollection(PDFField oField)
        {
            m_oField = oField;
            PdfArray aKids = oField.Dictionary.Elements.GetArray("/Kids");
            if (aKids != null)
            {
                for (int i = 0; i < aKids.Elements.Count; i++)
                {
                    PdfDictionary oKid = aKids.Elements.GetDictionary(i);
                    if (oKid != null)
                        m_cWidgets.Add(PDFFieldWidget.Create(oField, oKid));
                }
            }
            else if (oField.Dictionary.Elements.ContainsKey("/Rect"))
            {
                m_cWidgets.Add(PDFFieldWidget.Create(oField, oField.Dictionary));
            }
        }

        internal void Rebind()
        {
            PdfArray aKids = m_oField.Dictionary.Elements.GetArray("/Kids");
            for (int i = 0; i < m_cWidgets.Count; i++)
                m_cWidgets[i].Rebind(aKids != null ? aKids.Elements.GetDictionary(i) : m_oField.Dictionary);
        }

        public int Count
        {
            get { return m_cWidgets.Count; }
        }

        public PDFFieldWidget this[int iIndex]
        {
            get { return m_cWidgets[iIndex]; }
        }

        /// <summary>Takes the widget off its field and off its page.</summary>
        public void Remove(PDFFieldWidget oWidget)
        {
            if (!m_cWidgets.Remove(oWidget))
                return;
            PdfArray aKids = m_oField.Dictionary.Elements.GetArray("/Kids");
            PDFForm.RemoveObject(aKids, oWidget.Dictionary);
            PDFForm.RemoveFromPage(oWidget);
            m_oField.Form.NotifyChanged();
        }

        public IEnumerator<PDFFieldWidget> GetEnumerator()
        {
            return m_cWidgets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_cWidgets.GetEnumerator();
        }
    }
}
