// Stand-in for the O2S PDFView4NET FieldClickEventArgs: the field the page view reports on.
using System;
using O2S.Components.PDFView4NET.Forms;

namespace O2S.Components.PDFView4NET
{
    public class FieldClickEventArgs : EventArgs
    {
        private PDFField m_oField;

        public FieldClickEventArgs(PDFField oField)
        {
            m_oField = oField;
        }

        public PDFField Field
        {
            get { return m_oField; }
        }
    }
}
