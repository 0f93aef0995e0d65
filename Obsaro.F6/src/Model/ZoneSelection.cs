using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Links a fault type to a zone by name. ZoneName may be null when the attribute is missing.
    /// </summary>
    public class ZoneSelection
    {
        private EFaultType m_eFaultType;

        /// <summary>
        /// The type of fault for which zone selection is made
        /// </summary>
        [XmlAttribute("fault-type")]
        public EFaultType FaultType
        {
            get { return m_eFaultType; }
            set { m_eFaultType = value; }
        }

        /// <summary>
        /// The name of the zone
        /// </summary>
        [XmlAttribute("zone-name")]
        public string ZoneName { get; set; }
    }
}
