using System;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents data retrieved from PT Relay tables.
    /// </summary>
    public class PtRelayData : RelayData
    {
        /// <summary>
        /// Gets XML element.
        /// </summary>
        public XmlElement XML { get; private set; }

        /// <summary>
        /// Create a new instance of PtRelayData object.
        /// </summary>
        public PtRelayData()
        {
            // The legacy database type is set before any data is read.
            SetLegacyDBType(ELegacyDb.PT);
        }

        /// <summary>
        /// Create a new instance of PtRelayData object.
        /// </summary>
        /// <param name="row">Data row</param>
        public PtRelayData(DataRow row)
        {
            // The type is set before loading, so the default relay and user names match the PT
            // database.
            SetLegacyDBType(ELegacyDb.PT);
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Create a new instance of PtRelayData object.
        /// </summary>
        /// <param name="oData">XML Element Data</param>
        public PtRelayData(XmlElement oData)
        {
            // This constructor does not call LoadFromDataRow. VTR and CTR therefore stay at 0
            // here, while a row load sets them to 1.
            SetLegacyDBType(ELegacyDb.PT);

            // The source element is kept so callers can read nodes that are not mapped to
            // properties.
            XML = oData;

            RelayId = ReadXmlInt(oData, "relayId");
            LocationId = ReadXmlInt(oData, "locationId");
            Label = ReadXmlString(oData, "label");
            SerialNumber = ReadXmlString(oData, "serialNumber");
            Manufacturer = ReadXmlString(oData, "manufacturer");
            TimeStamp = ReadXmlDateTime(oData, "timeStamp");
            Originator = ReadXmlString(oData, "originator");
            RelayFunction = ReadXmlString(oData, "relayFunction");
            RelayAssetCode = ReadXmlString(oData, "relayAssetCode");
            RelayFirmwareVersion = ReadXmlString(oData, "relayFirmwareVersion");
            // The element name is read exactly as written here, and it must match the export.
            RelayFwChangeDate = ReadXmlDateTime(oData, "realyFwChangeDate");
            UserName = ReadXmlString(oData, "userName");
            LatestTime = ReadXmlDateTime(oData, "latestTime");
        }

        /// <summary>
        /// Load data into class members from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        public override void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Columns 0 to 2, which hold the id, location id and order, are read by the base
                // class.
                base.LoadFromDataRow(row);

                // replace null for default.. Except LatestTime
                Label = ReadOrReplaceRowString(row, 3, DefaultRelayName, true);
                SerialNumber = ReadRowString(row, 4);
                Manufacturer = ReadRowString(row, 5);
                // A missing timestamp is replaced by the time one day before the load, so the
                // result depends on when the conversion runs.
                TimeStamp = ReadOrReplaceRowDateTime(row, 6, DateTime.Now.AddDays(-1));
                Originator = ReadRowString(row, 7);
                RelayFunction = ReadRowString(row, 8);
                RelayAssetCode = ReadRowString(row, 9);
                RelayFirmwareVersion = ReadRowString(row, 10);
                RelayFwChangeDate = ReadRowDateTime(row, 11);
                UserName = ReadOrReplaceRowString(row, 12, DefaultUserName, true);
                // LatestTime has no fallback value.
                LatestTime = ReadRowDateTime(row, 13);
                // PT tables store no transformer ratios, so both ratios are 1 and the values read
                // are used as they are.
                VTR = 1;
                CTR = 1;
            }
        }
    }
}
