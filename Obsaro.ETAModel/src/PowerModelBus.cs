/*
 * Holds one network bus with a label, a serialized consecutive index and a formula-backed nominal
 * voltage in kilovolts, and copies them into an EtaBus. CopyToETA first hands the formula context
 * to the voltage holder through SetContext, then writes the index, a generated name and the
 * voltage's CurrentValue, so neither the label nor RealBusId reaches the EtaBus.
 */
using Obsaro.FormulaEngine;
using CysaRo.LocalizedStrings;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Definition of a network bus
    /// </summary>
    public class PowerModelBus : IFormulaOwner
    {
        /// <summary>
        /// Instance of the nominal voltage value.
        /// </summary>
        private FormulaHolder<double> m_oNominalVoltage = new FormulaHolder<double>("NominalVoltage",
            SR.EUnits_kV);

        [XmlAttribute("label")]
        public string Label
        {
            get;
            set;
        }

        /// <summary>
        /// Contains the nominal voltage value.
        /// </summary>
        /// <value>The nominal voltage.</value>
        [XmlElement("nominal-voltage")]
        public FormulaHolder<double> NominalVoltage
        {
            get { return m_oNominalVoltage; }
            set
            {
                // CopyFrom fills the existing holder instead of replacing it, so the object
                // SetContext registers is the same one that deserialization or callers fill.
                m_oNominalVoltage.CopyFrom(value);
            }
        }

        /// <summary>
        /// Actual consecutive bus index
        /// </summary>
        [XmlAttribute("bus-id")]
        public int BusNo { get; set; }

        private int m_RealBusId;

        /// <summary>
        /// Has no setter, so XmlSerializer skips it; a bus built by the parameterless constructor,
        /// as deserialization does, keeps RealBusId at 0.
        /// </summary>
        public int RealBusId
        {
            get { return m_RealBusId; }
        }

        public PowerModelBus()
        {
            
        }

        public PowerModelBus(int busId, double voltage, string sDefaultLabel)
        {
            BusNo = busId;
            m_RealBusId = busId;
            Label = sDefaultLabel;
            NominalVoltage.CurrentValue = voltage;
        }

        /// <summary>
        /// Leaves Label null, unlike the constructor above.
        /// </summary>
        public PowerModelBus(int busId, int realBusId, double voltage)
        {
            BusNo = busId;
            m_RealBusId = realBusId;
            NominalVoltage.CurrentValue = voltage;
        }

        internal void CopyToETA(EtaBus oEtaBus, FormulaContext oContext)
        {
            // SetContext runs first so the voltage holder has the context before its CurrentValue
            // is read below.
            SetContext(oContext);
            oEtaBus.BusNo = BusNo;
            // The name is built from the index, so BusNo 3 gives "Bus3".
            oEtaBus.BusName = "Bus" + BusNo;
            oEtaBus.NominalVoltage = NominalVoltage.CurrentValue;
        }

        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
            {
                m_oNominalVoltage
            });
        }
    }
}
