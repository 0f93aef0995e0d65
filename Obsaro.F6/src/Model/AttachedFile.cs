/*
 * Holds metadata for one attached file and exposes it to XmlSerializer as attributes. Each
 * timestamp lives in one DateTime field that is reached two ways. A DateTime property hidden from
 * XML serves code, and a string property converts through DateHelper on every get and set. The XML
 * form is therefore whatever DateHelper writes and reads back. AttachedDocument derives from it
 * and adds operator, user tag and category tag attributes.
 */
using Obsaro.Util;
using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class AttachedFile
    {
        /// <summary>
        /// Stays Guid.Empty until it is assigned; nothing in this class generates a value.
        /// </summary>
        private Guid m_oGuid;
        private string m_sLabel;
        private string m_sFilepath;
        DateTime m_dtFileCreated_utc;
        DateTime m_dtFileModifed_utc;
        DateTime m_dtFileAttached_utc;

        [XmlAttribute("internal-id")]
        public Guid Guid
        {
            get { return m_oGuid; }
            set { m_oGuid = value; }
        }

        [XmlAttribute("label")]
        public string Label
        {
            get { return m_sLabel; }
            set { m_sLabel = value; }
        }
        [XmlAttribute("filename")] 
        public string Filepath
        {
            get { return m_sFilepath; }
            set { m_sFilepath = value;  }
        }

        /// <summary>
        /// Only the string form is serialized. The paired DateTime property reads and writes the
        /// same field, so setting either one updates both.
        /// </summary>
        [XmlAttribute("created-utc")]
        public string XML_CreatedString
        {
            get { return DateHelper.DateToXMLString(m_dtFileCreated_utc); }
            set { m_dtFileCreated_utc = DateHelper.XMLStringToDate(value); }
        }
        [XmlIgnore]
        public DateTime Created_utc
        {
            get { return m_dtFileCreated_utc; }
            set { m_dtFileCreated_utc = value; }
        }

        [XmlAttribute("modified-utc")]
        public string XML_ModifiedString
        {
            get { return DateHelper.DateToXMLString(m_dtFileModifed_utc); }
            set { m_dtFileModifed_utc = DateHelper.XMLStringToDate(value); }
        }
        [XmlIgnore]
        public DateTime Modified_utc
        {
            get { return m_dtFileModifed_utc; }
            set { m_dtFileModifed_utc = value; }
        }

        [XmlAttribute("attached-utc")]
        public string XML_AttachedString
        {
            get { return DateHelper.DateToXMLString(m_dtFileAttached_utc); }
            set { m_dtFileAttached_utc = DateHelper.XMLStringToDate(value); }
        }
        [XmlIgnore]
        public DateTime Attached_utc
        {
            get { return m_dtFileAttached_utc; }
            set { m_dtFileAttached_utc = value; }
        }

    }

    /// <summary>
    /// Subclass of AttachedFile, used specifically for Case Docs (not reports).
    /// </summary>
    public class AttachedDocument : AttachedFile
    {
        private string m_sOperator;
        /// <summary>
        /// Starts as empty rather than null, so XmlSerializer writes an empty user-tag attribute,
        /// whereas a null Operator is left out entirely.
        /// </summary>
        private string m_sUserTag = string.Empty;

        [XmlAttribute("operator")]
        public string Operator
        {
            get { return m_sOperator; }
            set { m_sOperator = value; }
        }

        [XmlAttribute("user-tag")]
        public string UserTag
        {
            get { return m_sUserTag; }
            set { m_sUserTag = value; }
        }

        [XmlAttribute("regulatory-category-tag")]
        public string CategoryTag { get; set; }

    }
}
