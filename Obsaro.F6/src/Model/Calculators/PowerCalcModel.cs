using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Calculators
{
    /// <summary>
    /// This is the basic calculator model for Power calc
    /// </summary>
    public class PowerCalcModel
    {
        public enum EPowerScaling
        {
            Absolute,
            Percent,
        }

        public enum EPowerModelMode
        {
            Total,
            Individual,
        }

        /// <summary>
        /// Three per-phase power formulas and one total formula, named so each can be identified in
        /// the formula context.
        /// </summary>
        private VectorFormula[] m_aoPhasePower = new VectorFormula[] { new VectorFormula("PhaseAPower"), new VectorFormula("PhaseBPower"), new VectorFormula("PhaseCPower") };
        private VectorFormula m_oTotalPower = new VectorFormula("TotalPower");

        /// <summary>
        /// Scaling mode for filling out the power table
        /// </summary>
        [XmlAttribute("scaling")]
        public EPowerScaling Scaling
        {
            // Chooses whether the power table is filled with absolute values or with percentages.
            get;
            set;
        }

        /// <summary>
        /// Get mode for editing power
        /// </summary>
        [XmlAttribute("mode")]
        public EPowerModelMode Mode
        {
            // Total edits the summed power and Individual edits each phase.
            get;
            set;
        }

        /// <summary>
        /// The vary mode can be current, voltage or none
        /// </summary>
        [XmlAttribute("vary")]
        public EActionType Vary
        {
            // Tells which quantity is varied when power is edited.
            get;
            set;
        }
    }
}
