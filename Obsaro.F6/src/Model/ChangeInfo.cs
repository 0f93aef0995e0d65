/*
 * Records who created, owns and last modified an item, with UTC times for creation and
 * modification. Each time is stored once as a DateTime and exposed twice: an XmlIgnore DateTime
 * property for code and a string property converted through DateHelper for the XML attribute. Both
 * views read and write the same field.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
	public class ChangeInfo
	{
		#region XML
		[XmlAttribute( "created-by")]
		public string CreatedBy
		{
			get{ return m_sCreator;}
			set{m_sCreator = value;}
		}

		[XmlAttribute( "date-created")]
		public string XML_DateCreatedString
		{
			get{ return DateHelper.DateToXMLString( m_oCreated_utc);}
			set{ m_oCreated_utc = DateHelper.XMLStringToDate( value);}
		}

		[XmlIgnore]
		public DateTime DateCreated_utc
		{
			get{ return m_oCreated_utc;}
			set { m_oCreated_utc = value;}
		}

		[XmlAttribute( "owner")]
		public string Owner
		{
			get{ return m_sOwner;}
			set{ m_sOwner = value;}
		}

		[XmlAttribute( "modified-by")]
		public string ModifiedBy
		{
			get{ return m_sModifiedBy;}
			set{ m_sModifiedBy = value;}
		}

		[XmlAttribute( "date-modified")]
		public string XML_DateModifiedString
		{
			get{ return DateHelper.DateToXMLString( m_oLastModified_utc);}
			set{m_oLastModified_utc = DateHelper.XMLStringToDate( value);}
		}

		[XmlIgnore]
		public DateTime DateModified_utc
		{
			get{ return m_oLastModified_utc;}
			set{m_oLastModified_utc = value;}
		}
		#endregion

		#region Member Variables
		#region XML
		private string m_sCreator;
		private DateTime m_oCreated_utc;
		private string m_sOwner;
		private string m_sModifiedBy;
		private DateTime m_oLastModified_utc;
		#endregion
		#endregion

		#region Public
		public ChangeInfo Copy()
		{
			// MemberwiseClone gives a shallow copy; since every field is a string or a DateTime,
			// the copy shares no mutable state with the original.
			return (ChangeInfo) MemberwiseClone();
		}

		public void EmptyData()
		{
			CreatedBy = string.Empty;
			// Both dates are reset through their string properties, so the stored DateTime is
			// whatever DateHelper.XMLStringToDate returns for this input rather than a directly
			// assigned value.
			XML_DateCreatedString = string.Empty; 
			Owner = string.Empty; 
			ModifiedBy = string.Empty; 
			XML_DateModifiedString = string.Empty;
		}
        #endregion
    }
}
