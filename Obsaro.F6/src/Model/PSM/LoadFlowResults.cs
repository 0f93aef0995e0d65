/*
 * Holds the load-flow results: per-relay fault data, per-relay load data and line load power, each
 * serialized as an XML list. The lookups turn a zero-based relay index into an ERelayLocation
 * through PSMInterfaceLookups, which depends on whether Configuration is dual-line, and return the
 * first entry at that location or null. Configuration is not serialized, so it has to be set after
 * loading and before any lookup.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Obsaro.F6.Model.PSM
{
    public class LoadFlowResults
    {
        private EPsmConfiguration m_eSystemConfiguration;

        /// <summary>
        /// Maps a channel index to a component index: channels 0 to 2 stay the same, 3 goes to 6, 4
        /// to 6 shift down to 3 to 5, and 7 stays 7.
        /// </summary>
        private static int[] OUTPUT_MAP = { 0, 1, 2, 6, 3, 4, 5, 7 };

        [XmlIgnore]
        public EPsmConfiguration Configuration
        {
            get { return m_eSystemConfiguration; }
            set { m_eSystemConfiguration = value; }
        }
        
        #region Relay Data
        
        [XmlArray("all-relay-fault-data")]
        [XmlArrayItem("relay-fault-data", typeof(RelayFaultData))]
        public List<RelayFaultData> RelayFaultData
        {
            get { return m_oRelayFaultData; }
        }

        [XmlArray("all-relay-load-data")]
        [XmlArrayItem("relay-load-data", typeof(RelayLoadData))]
        public List<RelayLoadData> RelayLoadData
        {
            get { return m_oRelayLoadData; }
        }

        [XmlArray("all-line-load-data")]
        [XmlArrayItem("line-load-data", typeof(LineLoadPower))]
        public List<LineLoadPower> LineLoadPowerData
        {
            get { return m_oLineLoadPowerData; }
        }
        
        public RelayFaultData GetRelayFaultData(int ixRelay)
        {
            return GetRelayData<RelayFaultData>(ixRelay, m_oRelayFaultData);
        }

        public RelayLoadData GetRelayLoadData(int ixRelay)
        {
            return GetRelayData<RelayLoadData>(ixRelay, m_oRelayLoadData);
        }

        public OutputVoltageComponent GetOutputSourceVoltageComponent(EPsmRelayBinding eRelay, 
            EPsmState eState, int ixChannel)
        {
            // The binding's integer value minus one gives the zero-based index the relay lookups
            // expect.
            int ixRelay = ((int)eRelay) - 1;

            RelayResultData oRelayData;

            // Fault reads fault data, and every other state reads load data.
            if (eState == EPsmState.Fault)
                oRelayData = GetRelayFaultData(ixRelay);
            else
                oRelayData = GetRelayLoadData(ixRelay);

            // Remap from enum to output index
            int ixOutputValue = OUTPUT_MAP[ixChannel];

            // When no entry matches the relay location, oRelayData is null and this line throws;
            // an ixChannel outside 0 to 7 throws at the map lookup.
            return oRelayData.SourceVoltage.Components[ixOutputValue];
        }

        protected T GetRelayData<T>(int ixRelay,
            List<T> inList) where T : RelayResultData
        {
            // The dual-line flag changes how the same index maps to a relay location, so
            // Configuration must match the data.
            bool isDualLine = PSMInterfaceLookups.isDualLines(m_eSystemConfiguration);
            
            // Map index to enumeration value
            ERelayLocation eLocation = PSMInterfaceLookups.FetchPSRelayLocation(ixRelay, isDualLine);
            
            foreach (T oRelayData in inList)
            {
                if (oRelayData.RelayLocation == eLocation)
                    return oRelayData;
            }
        
            return null;
        }

        #endregion

        #region Private Variables

        private List<RelayFaultData> m_oRelayFaultData = new List<RelayFaultData>();
        private List<RelayLoadData> m_oRelayLoadData = new List<RelayLoadData>();
        private List<LineLoadPower> m_oLineLoadPowerData = new List<LineLoadPower>();

        #endregion
    }
}
