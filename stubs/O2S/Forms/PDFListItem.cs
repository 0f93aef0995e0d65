// Stand-in for the O2S PDFView4NET choice item: the text shown (Name) and the export value (Value).
namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFListItem
    {
        private string m_sName;
        private string m_sValue;

        public PDFListItem(string sName, string sValue)
        {
            m_sName = sName;
            m_sValue = sValue;
        }

        public string Name
        {
            get { return m_sName; }
        }

        public string Value
        {
            get { return m_sValue; }
        }
    }
}
