using System;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.Util;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A message produced by a test object when attempting Initialize, PreTest, PostTest, TestCleanup...
	/// </summary>
	public class TestMessage : BusinessBase
	{
        private string _ExceptionMessageText = string.Empty;
        /// <summary>
        /// Original Exception object message, if any.
        /// </summary>
        [XmlAttribute("exception-text")]
        public string ExceptionMessageText
        {
            get { return _ExceptionMessageText; }
            set { _ExceptionMessageText = value; }
        }

        /// <summary>
        /// Held as a DateTime but saved through XML_TimeStampString, which sets the text format.
        /// </summary>
        private System.DateTime _TimeStamp_utc;
        /// <summary>
        /// Time the event occurred.
        /// </summary>
        [XmlAttribute("time-stamp")]
        public string XML_TimeStampString
        {
            // Serialized as text by DateHelper rather than by XmlSerializer's own DateTime
            // handling.
            get { return DateHelper.DateToXMLString(_TimeStamp_utc); }
            set { _TimeStamp_utc = DateHelper.XMLStringToDate(value); }
        }
        /// <summary>
        /// Code uses this property; the XML uses the string form above, so only one of them is
        /// written.
        /// </summary>
        [XmlIgnore]
        public System.DateTime TimeStamp_utc
        {
            get { return _TimeStamp_utc; }
            set { _TimeStamp_utc = value; }
        }

        /// <summary>
        /// Guid.Empty means no associated object.
        /// </summary>
        private System.Guid _AssociatedObject = System.Guid.Empty;
        /// <summary>
        /// Optionally holds the ID of an associated object for which the message applies to. 
        /// For example, if a Test objects source evalution had a Formula Parse failure,
        /// the Formula source/target ID would be stored here.
        /// </summary>
        [XmlAttribute("object-guid")]
        public System.Guid AssociatedObject
        {
            get { return _AssociatedObject; }
            set { _AssociatedObject = value; }
        }

        /// <summary>
        /// Empty means the message applies to the whole object rather than a single field.
        /// </summary>
        private string _FieldName = string.Empty;
        /// <summary>
        /// Optionally holds the name of the data member that the message applies to.
        /// </summary>
        [XmlAttribute("field-name")]
        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        private ESeverity m_eSeverity;
        /// <summary>
        /// Level of severity for the message.
        /// </summary>
        [XmlAttribute("severity")]
        public ESeverity Severity
        {
            get { return m_eSeverity; }
            set { m_eSeverity = value; }
        }

        private EStatus m_eStatus;
        [XmlAttribute("status")]
        public EStatus Status
        {
            get { return m_eStatus; }
            set { m_eStatus = value; }
        }

        private string _Source = string.Empty;
        /// <summary>
        /// Source Ruleset message lists
        /// </summary>
        [XmlAttribute("source")]
        public string Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        [XmlIgnore]
        public TestBase ParentTest
        {
            // The parent must be a TestBase; any other parent type throws InvalidCastException
            // here.
            get { return (TestBase)_Parent; }
            set { _Parent = value; }
        }
	}
}
