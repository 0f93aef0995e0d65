/*
 * Models a source voltage as a vector formula paired with a source location that is stored as an
 * XML attribute. The formula context and the PriSecConverter are both passed on to the formula
 * that is held at the time they are set.
 */
namespace Obsaro.F6.Model.PSM
{
    using Obsaro.FormulaEngine;
    using Obsaro.Units;
    using System.Xml.Serialization;

    public class SourceVoltage : IFormulaOwner
    {
        /// <summary>
        /// The formula is created up front with the name "SourceVoltage", so one exists before
        /// deserialization or assignment.
        /// </summary>
        private VectorFormula m_oVoltage = new VectorFormula("SourceVoltage");
        private ESourceLocation m_eSourceLocation;

        public void SetContext(FormulaContext oContext)
        {
            // Only the voltage formula receives the context, because the location is a plain
            // value.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { this.m_oVoltage });
        }

        [XmlAttribute("source-location")]
        public ESourceLocation Location
        {
            get
            {
                return this.m_eSourceLocation;
            }
            set
            {
                this.m_eSourceLocation = value;
            }
        }

        [XmlElement("voltage")]
        public VectorFormula Voltage
        {
            get
            {
                return this.m_oVoltage;
            }
            set
            {
                // A replacement formula does not keep a context or converter applied earlier, so
                // SetContext and VoltageConverter must run after this setter.
                this.m_oVoltage = value;
            }
        }

        internal PriSecConverter VoltageConverter
        {
            set
            {
                this.m_oVoltage.PSConverter = value;
            }
        }
    }
}
