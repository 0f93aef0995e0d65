using System;
using I = Obsaro.IO;
using System.Xml.Serialization;
using Obsaro.IO;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// The label attached to the device with basic information such as Manufacture, Model etc
    /// </summary>
    public class RelayNameplate : ApparatusNameplate
    {
        public RelayNameplate()
        {
            // Every instance is typed as a relay, including those the XML serializer builds
            // through this constructor.
            ApparatusType = EApparatus.Relay;
        }

        #region Station Name

        /// <summary>
        /// The string fields start empty, so an absent attribute reads back as an empty string
        /// rather than null. Setters still store null if it is assigned.
        /// </summary>
        private string m_sStationName = string.Empty;

        /// <summary>
        /// The name of the station
        /// </summary>
        [XmlAttribute( "station-name" )]
        public String StationName
        {
            get { return m_sStationName; }
            set { m_sStationName = value; }
        }

        #endregion

        #region Function

        private string m_sFunction = string.Empty;

        /// <summary>
        /// The generic function code of the relay
        /// </summary>
        [XmlAttribute( "function" )]
        public string Function
        {
            get { return m_sFunction; }
            set { m_sFunction = value; }
        }

        #endregion

        #region Asset Code

        private string m_sAssetCode = string.Empty;

        /// <summary>
        /// The asset code of the relay according to the company controlling the API
        /// </summary>
        [XmlAttribute( "asset-code" )]
        public string AssetCode
        {
            get { return m_sAssetCode; }
            set { m_sAssetCode = value; }
        }

        #endregion

        #region Firmware Version

        private string m_sFirmwareVersion = string.Empty;

        /// <summary>
        /// The firmware version of the relay
        /// </summary>
        [XmlAttribute( "firmware-version" )]
        public string FirmwareVersion
        {
            get { return m_sFirmwareVersion; }
            set { m_sFirmwareVersion = value; }
        }

        #endregion
    }
}
