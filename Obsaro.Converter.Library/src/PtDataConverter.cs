/*
 * Sets up the data converter for ProTesT databases. It validates the schema version read from
 * Db_Version and picks a relay query that fits that version. It lists location paths once the
 * database passes its checks. It also converts a single relay from an XML element and keeps that
 * conversion's messages as the error element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Data converter for ProTesT databases.
	/// </summary>
	public class PtDataConverter : DataConverter
	{
		public PtDataConverter()
		{
			// Marks the converter as ProTesT before any version check or query runs.
			SetLegacyDBType(ELegacyDb.ProTesT);
		}

		// Check that the database version is supported.
		protected override bool CheckDbVersion()
		{
			bool isValid = false;
			object versionValue = ConverterOdbcDb.ExecuteScalar("select version_number from ProTesT.Db_Version");
			if (versionValue != null)
			{
				string version = (string)versionValue;
				string[] versionParts = version.Split(new char[] { '.' });
				// The third dot-separated part is the schema number, so "1.0.44" gives 44. A
				// non-string value, fewer than three parts or a non-numeric part throws instead of
				// returning false.
				DbSchemaVersion = Convert.ToInt32(versionParts[2]);
				// Both checks must pass: a version at or above 37 is valid only if it is one of
				// the listed versions.
				if (DbSchemaVersion >= PtDbConstants.DB_SCHEMA_VERSION_37 && !IsUnsupportedDbVersion())
				{
					isValid = true;
				}
			}
			return isValid;
		}

		// Check whether the database schema version is unsupported.
		protected override bool IsUnsupportedDbVersion()
		{
			bool isUnsupported;
			switch (DbSchemaVersion)
			{
				case PtDbConstants.DB_SCHEMA_VERSION_37:
				case PtDbConstants.DB_SCHEMA_VERSION_38:
				case PtDbConstants.DB_SCHEMA_VERSION_39:
				case PtDbConstants.DB_SCHEMA_VERSION_42:
				case PtDbConstants.DB_SCHEMA_VERSION_43:
				case PtDbConstants.DB_SCHEMA_VERSION_44:
					isUnsupported = false;
					break;
				default:
					isUnsupported = true;
					break;
			}
			return isUnsupported;
		}

		// Get the SQL statement used to read the relays.
		protected override string SetRelaySqlStatement()
		{
			string sql;
			// Schema 44 reads every column. Schema 43 names the firmware version and change date
			// columns. Older schemas put NULL in those two positions to keep the column layout.
			if (DbSchemaVersion != PtDbConstants.DB_SCHEMA_VERSION_44)
			{
				if (DbSchemaVersion == PtDbConstants.DB_SCHEMA_VERSION_43)
				{
					sql = "select Relay_Id, Location_Id, Order_Number, Label, Serial_Number, Manufacturer, Time_Stamp, Originator, Relay_Function, Relay_Asset_Code, Relay_Firmware_Version, Relay_FW_Change_Date, User_Name, Latest_Time from ProTesT.Relay order by Location_Id, Order_Number";
				}
				else
				{
					sql = "select Relay_Id, Location_Id, Order_Number, Label, Serial_Number, Manufacturer, Time_Stamp, Originator, Relay_Function, Relay_Asset_Code, NULL, NULL, User_Name, Latest_Time from ProTesT.Relay order by Location_Id, Order_Number";
				}
			}
			else
			{
				sql = "select * from ProTesT.Relay order by Location_Id, Order_Number ";
			}
			return sql;
		}

		/// <summary>
		/// Get the location paths of the database.
		/// </summary>
		public override List<ParentPath> GetLocationPath()
		{
			List<ParentPath> paths = new List<ParentPath>();
			// && short-circuits, so validity is only checked after the Sybase check or upgrade
			// succeeds; otherwise an empty list is returned.
			if (SybaseCheckOrUpgrade(null) && CheckForValidDatabase())
			{
				GetDeepestLocationPaths(paths, true);
			}
			return paths;
		}

		/// <summary>
		/// Convert a relay from XML.
		/// </summary>
		public Relay ConvertXML(XmlElement oData)
		{
			RelayData relayData = new PtRelayData(oData);
			Relay.CreateNewRelay().CompileScripts();

			PtObsaroRelay obsaroRelay = new PtObsaroRelay(null, null, _xmlPath, DbSchemaVersion, _baseFrequency, _dbFilePathWithoutExtension, TestOrWorksheetType, Path.GetFileNameWithoutExtension(_dbFilename), Path.GetFileNameWithoutExtension(_dbOriginalFilename), m_eLegacyDb, PhaseRotation);
			Relay relay = obsaroRelay.ConvertData(relayData, AdvancedNamePlateConversionOptions, false);

			XElement message = obsaroRelay.GetMessage();
			// The converter element is created even without messages, so _ErrorElement is always
			// replaced after a conversion.
			XElement converterElement = AddParentElement(_dbFilename);
			if (message != null)
			{
				AddToConverterElement(message, converterElement);
			}
			_ErrorElement = converterElement;

			return relay;
		}
	}
}
