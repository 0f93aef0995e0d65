/*
 * Holds the settings of a classical power swing test as an XML-serializable model: the voltage
 * state and impedance of two sources, plus formula-valued pre-swing duration, number of swing
 * turns, current amplitude limit and electric center, with two boolean switches stored as
 * attributes. SetContext runs the base class and then hands the same formula context to every
 * member that holds formulas. SampleCount is fixed rather than computed from the settings.
 */
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.Communications;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
    // Test Specification:
    public class ClassicalPowerSwing : PowerSwingBase
    {
        /// <summary>
        /// Nothing here clears ElectricCenter or CurrentAmplitudeLimit when its flag is false, so
        /// the holders keep their values and are serialized whichever way the flags are set.
        /// </summary>
        private bool m_bSpecifyElectricCenter = false;
        private bool m_bEnableCurrentLimit = false;

        private SourceStateInfo m_oSource1Voltage = new SourceStateInfo();
        private SourceStateInfo m_oSource2Voltage = new SourceStateInfo();
        /// <summary>
        /// The name passed to the constructor is the only difference between the two impedance
        /// objects.
        /// </summary>
        private VectorFormulaImpedance m_oSource1Impedance = new VectorFormulaImpedance("Source1");
        private VectorFormulaImpedance m_oSource2Impedance = new VectorFormulaImpedance("Source2");
        private FormulaHolder<double> m_oNoOfSwingTurns = new FormulaHolder<double>();
        private FormulaHolder<double> m_oCurrentAmplLimit = new FormulaHolder<double>();
        private FormulaHolder<double> m_oElectricCenter = new FormulaHolder<double>();
        private FormulaHolderTime m_oPreSwingDuration = new FormulaHolderTime();

        //---------------------------
        // Constructors               
        //
        public ClassicalPowerSwing()
            : base()
        {
        }

        [XmlElement("source-1-voltage")]
        public SourceStateInfo Source1Voltage
        {
            get { return m_oSource1Voltage; }
            // Replaces the whole object, unlike the formula holder setters below; an object
            // assigned after SetContext was not among those passed to it, so the context may need
            // to be set again.
            set { m_oSource1Voltage = value; }
        }

        [XmlElement("source-2-voltage")]
        public SourceStateInfo Source2Voltage
        {
            get { return m_oSource2Voltage; }
            set { m_oSource2Voltage = value; }
        }

        [XmlElement("source-1-impedance")]
        public VectorFormulaImpedance Source1Impedance
        {
            get { return m_oSource1Impedance; }
            set { m_oSource1Impedance = value; }
        }

        [XmlElement("source-2-impedance")]
        public VectorFormulaImpedance Source2Impedance
        {
            get { return m_oSource2Impedance; }
            set { m_oSource2Impedance = value; }
        }

        [XmlElement("pre-swing-duration")]
        public FormulaHolderTime PreSwingDuration
        {
            get { return m_oPreSwingDuration; }
            // Copies into the existing holder instead of swapping the reference, so the instance
            // that SetContext received stays the one in use.
            set { m_oPreSwingDuration.CopyFrom(value); }
        }

        [XmlElement("number-of-swing-turns")]
        public FormulaHolder<double> NumberOfSwingTurns
        {
            get { return m_oNoOfSwingTurns; }
            set { m_oNoOfSwingTurns.CopyFrom(value); }
        }

        [XmlAttribute("enable-current-limit")]
        public bool EnableCurrentLimit
        {
            get { return m_bEnableCurrentLimit; }
            set { m_bEnableCurrentLimit = value; }
        }

        [XmlElement("current-amplitude-limit")]
        public FormulaHolder<double> CurrentAmplitudeLimit
        {
            get { return m_oCurrentAmplLimit; }
            set { m_oCurrentAmplLimit.CopyFrom(value); }
        }

        [XmlAttribute("specify-electric-center")]
        public bool SpecifyElectricCenter
        {
            get { return m_bSpecifyElectricCenter; }
            set { m_bSpecifyElectricCenter = value; }
        }

        [XmlElement("electric-center")]
        public FormulaHolder<double> ElectricCenter
        {
            get { return m_oElectricCenter; }
            set { m_oElectricCenter.CopyFrom(value); }
        }

        /// <summary>
        /// Runs the base class first, then passes all eight members holding formulas; a new formula
        /// field has to be added to this list or it will not receive the context.
        /// </summary>
        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, 
                m_oSource1Voltage,
                m_oSource2Voltage,
                m_oSource1Impedance,
                m_oSource2Impedance,
                m_oPreSwingDuration,
                m_oNoOfSwingTurns,
                m_oCurrentAmplLimit,
                m_oElectricCenter);
        }

        public override int SampleCount
        {
            // Always one, whatever the swing turns or durations are set to.
            get { return 1; }
        }
    }
}
