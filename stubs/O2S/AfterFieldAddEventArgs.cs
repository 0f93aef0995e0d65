// Stand-in for the O2S PDFView4NET AfterFieldAddEventArgs: the field the page view reports on.
using System;
using O2S.Components.PDFView4NET.Forms;

namespace O2S.Components.PDFView4NET
{
    public class AfterFieldAddEventArgs : EventArgs
    {
        private PDFField m_oField;

        public AfterFieldAddEventArgs(PDFField oField)
        {
            m_oField = oField;
        }

        public PDFField Field
        {
            get { return m_oField; }
        }
    }
}
