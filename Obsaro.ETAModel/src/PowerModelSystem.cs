using System;
using System.Xml;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.Infrastructure;
using Obsaro.Util;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// A container for miscellaneous per-system values.
    /// </summary>
    public class PowerModelSystem : IFormulaOwner
    {
        //
        // XML Serialized variables
        //

        // Base MVA
        [XmlElement("base-MVA")]
        public FormulaHolder<double> BaseMVA
        {
            // The setter copies into the existing holder rather than replacing it, so the field
            // keeps its name and any context already set on it; the XML serializer calls this
            // setter on load.
            get { return m_oBaseMVA; }
            set { m_oBaseMVA.CopyFrom(value); }
        }

        // Frequency
        [XmlElement("frequency")]
        public FormulaHolder<double> Frequency
        {
            get { return m_oFrequency; }
            set { m_oFrequency.CopyFrom(value); }
        }

        // Max. simulation time
        [XmlElement("max-sim-time-sec")]
        public FormulaHolderTime MaxSimTime
        {
            get { return m_oMaxSimTime; }
            set { m_oMaxSimTime.CopyFrom(value); }
        }

        // Simulation step
        [XmlElement("sim-step-sec")]
        public FormulaHolderTime SimStep
        {
            get { return m_oSimStep; }
            set { m_oSimStep.CopyFrom(value); }
        }

        // A flag passed to the ETA engine <see cref="EtaSystem.Flags"/> for more detail.
        [XmlAttribute("output-file-flag")]
        public uint Flags
        {
            get;
            set;
        }

        //
        // Non-XML serialized variables (e.g. only the formula strings
        // are preserved).
        //

        private FormulaHolder<double> m_oBaseMVA = new FormulaHolder<double>("BaseMVA", "");
        /// <summary>
        /// Like the other holders this one is built with a name, so it can be
        /// referenced by name from other formulas.
        /// </summary>
        private FormulaHolder<double> m_oFrequency = new FormulaHolder<double>("Frequency", "");
        private FormulaHolderTime m_oMaxSimTime = new FormulaHolderTime("MaxSimTime", EDisplayUnitsTime.Seconds);
        private FormulaHolderTime m_oSimStep = new FormulaHolderTime("SimStep", EDisplayUnitsTime.Seconds);

        // Construction
        public PowerModelSystem()
        {
        }

        // Transfer the current state to PowerETA and the underlying ETA engine.
        internal void CopyToETA(EtaSystem oEtaSystem, FormulaContext oContext)
        {
            // Contexts are set before the values are read, so the values sent to the engine are
            // evaluated against the given context.
            SetContext(oContext);
            oEtaSystem.BaseMVA = BaseMVA.CurrentValue;
            oEtaSystem.Frequency = Frequency.CurrentValue;
            oEtaSystem.MaxSimTime = MaxSimTime.CurrentValue;
            oEtaSystem.SimStep = SimStep.CurrentValue;
            // Flags is a plain value, not a formula, so it is passed through as read and is saved
            // as an XML attribute rather than an element.
            oEtaSystem.Flags = Flags;
        }

        public void SetContext(FormulaContext oContext)
        {
            // Only the four holders listed here get the context; a new formula-driven setting must
            // be added to this list too.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
            {
                m_oBaseMVA,
                m_oFrequency,
                m_oMaxSimTime,
                m_oSimStep
            });
        }
    }
}
