/*
 * Holds per-relay results for XML serialization: the relay location goes out as the relay-location
 * attribute, and the base source voltage is skipped. Each subclass exposes the same protected
 * field under its own element name, with a setter; the fault subclass adds a symmetric voltage.
 */
using System.Xml.Serialization;


namespace Obsaro.F6.Model.PSM
{
    /// <summary>
    /// Relay results objectfor each relay location
    /// Contains the source voltage for each relay
    /// </summary>
    public class RelayResultData
    {
        private ERelayLocation m_eRelayLocation;
        [XmlAttribute("relay-location")]
        public ERelayLocation RelayLocation
        {
            get { return m_eRelayLocation; }
            set { m_eRelayLocation = value; }
        }

        /// <summary>
        /// Subclass setters replace this shared field, so the base getter returns whatever object
        /// was last assigned there.
        /// </summary>
        protected OutputSourceVoltage m_oSourceVoltage = new OutputSourceVoltage();
        [XmlIgnore]
        public OutputSourceVoltage SourceVoltage
        {
            get { return m_oSourceVoltage;}
        }
       
    }
    /// <summary>
    /// Same as the Relay Results Data except has FaultSymmetricOutput instead of relayLoadOutput
    /// </summary>
    public class RelayFaultData : RelayResultData
    {
        private OutputSymmetricVoltage m_oFaultSymmetricVoltage = new OutputSymmetricVoltage();
        /// <summary>
        /// This hides the base property; through a RelayResultData reference only the base getter
        /// is reached, but both read the same field.
        /// </summary>
        [XmlElement("fault-source-voltage", typeof(OutputSourceVoltage))]
        public OutputSourceVoltage SourceVoltage
        {
            get { return m_oSourceVoltage; }
            set { m_oSourceVoltage = value; }
        }
        [XmlElement("fault-symmetric-voltage", typeof(OutputSymmetricVoltage))]
        public OutputSymmetricVoltage SymmetricVoltage
        {
            get { return m_oFaultSymmetricVoltage; }
            set { m_oFaultSymmetricVoltage = value; }
        }
    }

    public class RelayLoadData : RelayResultData
    {
        [XmlElement("relay-load-source-voltage", typeof(OutputSourceVoltage))]
        public OutputSourceVoltage SourceVoltage
        {
            get { return m_oSourceVoltage; }
            set { m_oSourceVoltage = value; }
        }

    }

    

   
     
    
}
