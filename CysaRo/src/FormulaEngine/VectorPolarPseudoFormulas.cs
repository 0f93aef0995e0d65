/*
 * Creates up to four pseudo formulas that expose one vector's magnitude, angle, X and Y under
 * given symbols. Only symbols that are not null get a pseudo formula. SetContext hands all four
 * fields to FormulaContextSupport.SetContexts together, including any left null.
 */
using Obsaro.Infrastructure;

namespace Obsaro.FormulaEngine
{
    public class VectorPolarPseudoFormulas : IFormulaOwner
    {
        private readonly VectorMagnitudePseudoFormula m_oMagnitude;
        private readonly VectorAnglePseudoFormula m_oAngle;
        private readonly VectorXPseudoFormula m_oX;
        private readonly VectorYPseudoFormula m_oY;

        public VectorPolarPseudoFormulas(string sMagSymbol, string sAngleSymbol, string sXSymbol, string sYSymbol,
            VectorFormula oVector)
        {
            // A null symbol leaves the matching field null, so callers choose which quantities to
            // expose.
            if (sMagSymbol != null)
            {
                m_oMagnitude = new VectorMagnitudePseudoFormula(sMagSymbol, oVector);
            }

            if (sAngleSymbol != null)
            {
                m_oAngle = new VectorAnglePseudoFormula(sAngleSymbol, oVector);
            }

            if (sXSymbol != null)
            {
                m_oX = new VectorXPseudoFormula(sXSymbol, oVector);
            }

            if (sYSymbol != null)
            {
                m_oY = new VectorYPseudoFormula(sYSymbol, oVector);
            }
        }

        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, m_oMagnitude, m_oAngle, m_oX, m_oY);
        }
    }
}
