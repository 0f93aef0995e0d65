// Stand-in for the O2S PDFView4NET choice item list, kept in step with the field's /Opt array
// (an item is a text string, or an [export text] pair when its value differs from its name).
using System.Collections;
using System.Collections.Generic;
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFListItemCollection : IEnumerable<PDFListItem>
    {
        private PdfDictionary m_oField;
        private List<PDFListItem> m_cItems = new List<PDFListItem>();

        internal PDFListItemCollection(PdfDictionary oField)
        {
            m_oField = oField;
            PdfArray aOptions = oField.Elements.GetArray("/Opt");
            for (int i = 0; aOptions != null && i < aOptions.Elements.Count; i++)
            {
                PdfArray aPair = aOptions.Elements.GetObject(i) as PdfArray;
                if (aPair != null && aPair.Elements.Count >= 2)
                    m_cItems.Add(new PDFListItem(aPair.Elements.GetString(1), aPair.Elements.GetString(0)));
                else
                {
                    string sText = aOptions.Elements.GetString(i);
                    m_cItems.Add(new PDFListItem(sText, sText));
                }
            }
        }

        public int Count
        {
            get { return m_cItems.Count; }
        }

        public PDFListItem this[int iIndex]
        {
            get { return m_cItems[iIndex]; }
        }

        public void Add(PDFListItem oItem)
        {
            m_cItems.Add(oItem);
            WriteOptions();
        }

        public void RemoveAt(int iIndex)
        {
            m_cItems.RemoveAt(iIndex);
            WriteOptions();
        }

        private void WriteOptions()
        {
            PdfArray aOptions = new PdfArray(m_oField.Owner);
            foreach (PDFListItem oItem in m_cItems)
            {
                if (string.IsNullOrEmpty(oItem.Value) || oItem.Value == oItem.Name)
                    aOptions.Elements.Add(new PdfString(oItem.Name));
                else
                    aOptions.Elements.Add(new PdfArray(m_oField.Owner, new PdfString(oItem.Value), new PdfString(oItem.Name)));
            }
            m_oField.Elements["/Opt"] = aOptions;
        }

        public IEnumerator<PDFListItem> GetEnumerator()
        {
            return m_cItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_cItems.GetEnumerator();
        }
    }
}
