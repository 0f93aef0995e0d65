/*
 * Holds one apparatus's nameplate details as a plain record that XmlSerializer reads and writes,
 * with each property mapped to an XML attribute of the hyphenated name given in its XmlAttribute.
 * Every string field starts as an empty string rather than null.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.IO
{
	/// <summary>
	/// For Obsaro NP Web Service support.
	/// </summary>
	public class ApparatusNameplate
	{
		/// <summary>
		/// XmlSerializer writes an empty-string property as an empty attribute rather than leaving
		/// it out, because no DefaultValue is declared on the string properties.
		/// </summary>
		[XmlAttribute("name")]
		public string Name 
		{
			get { return m_sName; }
			set { m_sName = value; }
		}
		[XmlAttribute("manufacturer")]
		public string Manufacturer
		{
			get { return m_sManufacturer; }
			set { m_sManufacturer = value; }
		}
		[XmlAttribute("model-number")]
		public string ModelNumber
		{
			get { return m_sModelNumber; }
			set { m_sModelNumber = value; }
		}
		[XmlAttribute("description")]
		public string Description
		{
			get { return m_sDescription; }
			set { m_sDescription = value; }
		}
		[XmlAttribute("serial-number")]
		public string SerialNumber
		{
			get { return m_sSerialNumber; }
			set { m_sSerialNumber = value; }
		}
		[XmlAttribute("special-id")]
		public string SpecialID
		{
			get { return m_sSpecialID; }
			set { m_sSpecialID = value; }
		}
		[XmlAttribute("location")]
		public string Location 
		{
			get { return m_sLocation; }
			set { m_sLocation = value; }
		}
		[XmlAttribute("company")]
		public string Company
		{
			get { return m_sCompany; }
			set { m_sCompany = value; }
		}
		[XmlAttribute("division")]
		public string Division
		{
			get { return m_sDivision; }
			set { m_sDivision = value; }
		}
        /// <summary>
        /// DefaultValue tells XmlSerializer to leave out the apparatus-type attribute when the
        /// value equals EApparatus.Unknown, and a missing attribute on read leaves the field at its
        /// initial value.
        /// </summary>
        [XmlAttribute("apparatus-type")]
        [DefaultValue(EApparatus.Unknown)]
        public EApparatus ApparatusType
		{
			get { return m_eApparatus; }
			set { m_eApparatus = value; }
		}

		// per-file data
		private string m_sName = string.Empty;
		private string m_sManufacturer = string.Empty;
		private string m_sModelNumber = string.Empty;
		private string m_sDescription = string.Empty;
		private string m_sSerialNumber = string.Empty;
		private string m_sSpecialID = string.Empty;
		private string m_sLocation = string.Empty;
		private string m_sCompany = string.Empty;
		private string m_sDivision = string.Empty;
        /// <summary>
        /// This field has no initializer, so it holds the zero value of EApparatus until
        /// ApparatusType is set or deserialized.
        /// </summary>
        private EApparatus m_eApparatus;
    } // public class ApparatusNameplate
} // namespace Obsaro.IO
