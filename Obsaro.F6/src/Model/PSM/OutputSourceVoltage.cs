/*
 * Holds eight output source components in a fixed array: three phase voltages, three phase
 * currents, neutral voltage and neutral current. Each array slot is exposed as its own named
 * property and serialized as its own XML element. Callers fill a slot either by assigning the
 * named property or by passing an enumeration value to setComponent, and both paths write into the
 * same array.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model.PSM
{
    public class OutputSourceVoltage
    {
        [XmlElement("source-va", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent VA
        {
            get { return m_oComponents[0]; }
            // The setter stores a new component built from the assigned value rather than the
            // assigned instance itself.
            set { m_oComponents[0] = new OutputVoltageComponent(value); }
        }

        [XmlElement("source-vb", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent VB
        {
            get { return m_oComponents[1]; }
            set { m_oComponents[1] = new OutputVoltageComponent(value); }
        }

        [XmlElement("source-vc", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent VC
        {
            get { return m_oComponents[2]; }
            set { m_oComponents[2] = new OutputVoltageComponent(value); }
        }

        [XmlElement("source-ia", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent IA
        {
            get { return m_oComponents[3]; }
            set { m_oComponents[3] = new OutputVoltageComponent(value); }
        }

        [XmlElement("source-ib", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent IB
        {
            get { return m_oComponents[4]; }
            set { m_oComponents[4] = new OutputVoltageComponent(value); }
        }

        [XmlElement("source-ic", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent IC
        {
            get { return m_oComponents[5]; }
            set { m_oComponents[5] = new OutputVoltageComponent(value); }
        }

        [XmlElement("source-vn", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent VN
        {
            get { return m_oComponents[6]; }
            // The neutral slots follow the six phase slots, with VN at index 6 and IN at index 7.
            set { m_oComponents[6] = new OutputVoltageComponent(value); }
        }

        [XmlElement("source-in", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent IN
        {
            get { return m_oComponents[7]; }
            set { m_oComponents[7] = new OutputVoltageComponent(value); }
        }

        /// <summary>
        /// Mimic the practice used for note group arrays of indexing by an enumeration,
        /// but this one has to be indexed on both PSEngine and Profile, so we have to cut off
        /// components that Engine doesn't know anything about.
        /// </summary>
        private OutputVoltageComponent[] m_oComponents = new OutputVoltageComponent[8];

        /// <summary>
        /// The array is kept out of XML because the eight named properties already write each slot.
        /// The getter returns the live array, so writing into it changes this object's components.
        /// </summary>
        [XmlIgnore]
        public OutputVoltageComponent[] Components
        {
            get { return this.m_oComponents; }
        }

        public void setComponent(ESourceComponent inComponentID,double dMag,double dAng)
        {

            // The lookup maps the enumeration to a slot index. That index must fall in 0 to 7 and
            // follow the property order above (VA at 0 through IN at 7), or the value lands under
            // a different XML element.
            int compID = PSMInterfaceLookups.fetchPSRelayLoadSourceIDbySource(inComponentID);
            // The whole slot is replaced with a new component built from the given magnitude and
            // angle.
            this.m_oComponents[compID]= new OutputVoltageComponent(dMag, dAng);

        }
    }
}
