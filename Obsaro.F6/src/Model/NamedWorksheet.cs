/*
 * A labelled worksheet with an enabled flag and a comment, which XML serialization writes as
 * attributes, with the worksheet's entries as elements. The worksheet is created once and never
 * replaced, and SetContext forwards the formula context to it.
 */
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class NamedWorksheet : IFormulaOwner
    {
        [System.Xml.Serialization.XmlAttribute("label")]
        public string Label { get; set; } = string.Empty;

        [System.Xml.Serialization.XmlAttribute("enabled" )]
        public bool Enabled { get; set; }

        [System.Xml.Serialization.XmlAttribute("comment" )]
        public string Comment { get; set; } = string.Empty;

        [System.Xml.Serialization.XmlElement("entry" )]
        public Worksheet Worksheet
        {
            get { return m_oWorksheet; }
        }
        readonly Worksheet m_oWorksheet = new Worksheet();

        public void SetContext(FormulaContext oContext)
        {
            m_oWorksheet.SetContext(oContext);
        }
    }
}
