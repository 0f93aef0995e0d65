/*
 * Every read of CurrentValue returns DataSource.ThetaDeg directly, so the symbol holds no cached
 * copy of that value.
 */
namespace Obsaro.FormulaEngine
{
	public class VectorAnglePseudoFormula : VectorPseudoFormula
	{
		public VectorAnglePseudoFormula(string sSymbol, VectorFormula oVector) :
            base(sSymbol, oVector)
		{
		}

        public override double CurrentValue
		{
            get { return DataSource.ThetaDeg; }
		}
	}
}
