/*
 * Base for pseudo formulas computed from a VectorFormula. Their dependencies are its two current
 * holders.
 */
using System.Collections.Generic;
using Obsaro.Infrastructure;

namespace Obsaro.FormulaEngine
{
    public abstract class VectorPseudoFormula : PseudoFormulaHolder<double, VectorFormula>
    {
        protected VectorPseudoFormula(string sSymbol, VectorFormula oVector)
                : base(sSymbol, oVector)
        {
        }

        public override List<FormulaHolderBase> Dependencies
        {
            get
            {
                // A new list is built on each read, so after a mode change it names the
                // replacement holders.
                return new List<FormulaHolderBase>
                {
                    DataSource.FormulaHolder1,
                    DataSource.FormulaHolder2
                };
            }
        }
    }
}
