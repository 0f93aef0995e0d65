/*
 * Defines XML-serializable nameplate types for a relay and its protected apparatus, plus an
 * adapter that wraps a Relay's two nameplates. OBS_Nameplate pairs a relay nameplate with an
 * apparatus nameplate, both initialized to new instances. OBS_RelayNameplate extends
 * ApparatusNameplate with station, function, asset and firmware attributes and marks itself as a
 * relay. It keeps the in-service date as a DateTime but reads and writes it as a string attribute.
 * NameplateAdapter builds each nameplate adapter on first access and reuses it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Xml.Serialization;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.Util;
using Obsaro.IO;

namespace Obsaro.F6.Model
{
	public class OBS_Nameplate
	{
		[XmlElement("relay-nameplate")]
		public OBS_RelayNameplate Relay
		{
			get { return m_sRelay; }
			set { m_sRelay = value; }
		}

		[XmlElement("protected-apparatus-nameplate")]
		public ApparatusNameplate Apparatus
		{
			get { return m_oApparatus; }
			set { m_oApparatus = value; }
		}

		private OBS_RelayNameplate m_sRelay = new OBS_RelayNameplate();
		private ApparatusNameplate m_oApparatus = new ApparatusNameplate();
	}

	public class OBS_RelayNameplate : ApparatusNameplate
	{
		/// <summary>
		/// CustomItems starts as an empty list so deserialization and callers can add to it without
		/// a null check.
		/// </summary>
		public OBS_RelayNameplate()
		{
			ApparatusType = EApparatus.Relay;
			Circuit = string.Empty;
			CustomItems = new List<NameplateItem>();
		}

		private string m_sStationName = string.Empty;
		[XmlAttribute("station-name")]
		public string StationName
		{
			get { return m_sStationName; }
			set { m_sStationName = value; }
		}
		private string m_sFunction = string.Empty;
		[XmlAttribute("function")]
		public string Function
		{
			get { return m_sFunction; }
			set { m_sFunction = value; }
		}
		private string m_sAssetCode = string.Empty;
		[XmlAttribute("asset-code")]
		public string AssetCode
		{
			get { return m_sAssetCode; }
			set { m_sAssetCode = value; }
		}
		private string m_sFirmwareVersion = string.Empty;
		[XmlAttribute("firmware-version")]
		public string FirmwareVersion
		{
			get { return m_sFirmwareVersion; }
			set { m_sFirmwareVersion = value; }
		}
		private string m_sFirmwareDate = string.Empty;
		[XmlAttribute("firmware-date")]
		public string FirmwareDate
		{
			get { return m_sFirmwareDate; }
			set { m_sFirmwareDate = value; }
		}

		/// <summary>
		/// With DefaultValue(""), XmlSerializer omits the attribute when the value is an empty
		/// string.
		/// </summary>
		[XmlAttribute("circuit-description")]
		[System.ComponentModel.DefaultValue("")]
		public string Circuit { get; set; }
		[XmlAttribute("nameplate-version")]
		[System.ComponentModel.DefaultValue("")]
		public string NameplateVersion { get; set; }
		/// <summary>
		/// Ignored by the serializer; only the string form below is written.
		/// </summary>
		[XmlIgnore]
		public DateTime InServiceDate_utc { get; set; }
		[XmlAttribute("in-service-date")]
		public string XML_InServiceDate
		{
			get { return DateHelper.DateToXMLString(InServiceDate_utc); }
			// The raw attribute text passes through Relay.HealInServiceDate before it is converted
			// to a date.
			set { InServiceDate_utc = DateHelper.XMLStringToDate(Relay.HealInServiceDate(value)); }
		}

		[XmlArray("custom-nameplate-values")]
		[XmlArrayItem("custom-nameplate-value")]
		public List<NameplateItem> CustomItems { get; set; }
	}


	#region NameplateAdapter Class
	/// <summary>
	/// I am using this class as a wrapper for the differences between the Relay and Apparatus
	/// nameplates.
	/// </summary>
	public class NameplateAdapter
	{
		private readonly Relay m_oRelay;

		public RelayNameplateAdapter Relay
		{
			get
			{
				// Built from PrimaryNameplate on first access and cached. If the relay's nameplate
				// object is replaced later, the cached adapter still wraps the earlier one.
				return m_oRelayNameplate ?? (m_oRelayNameplate = new RelayNameplateAdapter(m_oRelay.PrimaryNameplate));
			}
		}
		public ApparatusNameplateAdapter Apparatus
		{
			get
			{
				return m_oApparatusNameplate ?? (m_oApparatusNameplate = new ApparatusNameplateAdapter(m_oRelay.ApparatusNameplate));
			}
		}

		private RelayNameplateAdapter m_oRelayNameplate;
		private ApparatusNameplateAdapter m_oApparatusNameplate;

		/// <summary>
		/// The relay is not checked for null here; a null relay fails only when an adapter is first
		/// requested.
		/// </summary>
		public NameplateAdapter(Relay oRelay)
		{
			m_oRelay = oRelay;
		}
	}
	#endregion

}
