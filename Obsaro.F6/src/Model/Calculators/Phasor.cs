using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Calculators
{
    /// <summary>
    /// Holds a formula set for one phasor
    /// </summary>
    public class Phasor : IFormulaOwner
    {
        /// <summary>
        /// Indexes 0, 1 and 2 hold the three phases or sequences; the calculators and ToString read
        /// all three.
        /// </summary>
        private PhaseValue[] m_aoPhaseValues = new PhaseValue[3];
        /// <summary>
        /// Constuctor
        /// </summary>
        public Phasor()
        {
            m_aoPhaseValues[0] = new PhaseValue();
            m_aoPhaseValues[1] = new PhaseValue();
            m_aoPhaseValues[2] = new PhaseValue();
        }

        /// <summary>
        /// Provides the context for all the contained formulas
        /// </summary>
        /// <param name="oContext"></param>
        public void SetContext(FormulaContext oContext)
        {
            // Only the three slots present at call time get the context; a later Component
            // assignment needs another call.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_aoPhaseValues[0], m_aoPhaseValues[1], m_aoPhaseValues[2] });
        }

        /// <summary>
        /// Get all the phases
        /// </summary>
        [XmlArray("component")]
        public PhaseValue[] Component
        {
            get
            {
                return m_aoPhaseValues;
            }
            set
            {
                // The array is replaced by reference and not checked, so an array with fewer than
                // three entries makes the indexer and ToString throw.
                m_aoPhaseValues = value;
            }
        }

        /// <summary>
        /// Get the component by the index
        /// </summary>
        public PhaseValue this[int ixPhase]
        {
            get { return Component[ixPhase]; }
        }

        /// <summary>
        /// Generates the string representation of the amplitude and phase
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("[{0}, {1}, {2}]", Component[0], Component[1], Component[2]);
        }

    }
}
