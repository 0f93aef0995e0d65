using Obsaro.FormulaEngine;
using CysaRo.LocalizedStrings;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Calculators
{
    /// <summary>
    /// Stores A and phase formulas for one phase
    /// </summary>
    public class PhaseValue : IFormulaOwner
    {
        private FormulaHolder<double> m_oAmplitude = new FormulaHolder<double>("Amplitude", "A");
        private FormulaHolder<double> m_oPhase = new FormulaHolder<double>("Phase", SR.EDisplayUnitsRotation_Degrees_SYMBOL);

        /// <summary>
        /// Amplitude formula
        /// </summary>
        [XmlElement("amplitude")]
        public FormulaHolder<double> Amplitude
        {
            get { return m_oAmplitude; }
            // Copies into the existing holder rather than replacing it, so references taken
            // earlier and the context set on it stay valid.
            set { m_oAmplitude.CopyFrom(value); }
        }

        /// <summary>
        /// Phase formula
        /// </summary>
        [XmlElement("phase")]
        public FormulaHolder<double> Phase
        {
            get { return m_oPhase; }
            // Copies into the existing holder, as the Amplitude setter does, so an already-set
            // context is kept.
            set { m_oPhase.CopyFrom(value); }
        }

        /// <summary>
        /// The context that contains all the variables this formula relies on.
        /// </summary>
        /// <param name="oContext"></param>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oAmplitude, m_oPhase });
        }

        /// <summary>
        /// Clears only forumlas and remais the control connected to the associated ViewData
        /// </summary>
        internal void ClearFormulas()
        {
            // Only the formulas are cleared; the holders and their current values are left as they
            // are.
            Amplitude.Formula = null;
            Phase.Formula = null;
        }

        /// <summary>
        /// Generates the string representation of the amplitude and phase
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Example output: "10<-120", which is amplitude, then '<', then the angle.
            return string.Format("{0}<{1}", Amplitude.CurrentValue, Phase.CurrentValue);
        }
    }
}
