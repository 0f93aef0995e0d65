/*
 * Links one fault type to a wired output, identified by Guid, and keeps a list of output value
 * entries, one per state, that is serialized as a nested XML array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Represents wired output for a type of fault
    /// </summary>
    public class LogicOutput
    {

        #region Fields

        private EFaultType m_eFaultType;
        /// <summary>
        /// Starts as Guid.Empty and stays so until an output id is assigned or read from XML.
        /// </summary>
        private Guid m_oOutputId = Guid.Empty;
        private List<OutputInfo> m_cOutputValueInfo = new List<OutputInfo>();

        #endregion

        #region Properties

        [XmlAttribute("fault-type")]
        public EFaultType FaultType
        {
            get { return m_eFaultType; }
            set { m_eFaultType = value; }
        }

        [XmlAttribute("output-guid")]
        public Guid OutputId
        {
            get { return m_oOutputId; }
            set { m_oOutputId = value; }
        }

         /// <summary>
         /// The property has only a getter, so the XML serializer fills the existing list by adding
         /// items rather than replacing it.
         /// </summary>
         [XmlArray("statewise-output-value-info"), XmlArrayItem("output-value-info") ]
        public List<OutputInfo> OutputValueInfo
        {
            get { return m_cOutputValueInfo; }
        }
        #endregion

    }
}
