/*
 * Every read of CurrentValue returns DataSource.R directly, so the symbol holds no cached copy of
 * that value.
 */
namespace Obsaro.FormulaEngine
{
	public class VectorMagnitudePseudoFormula : VectorPseudoFormula
	{
		public	VectorMagnitudePseudoFormula( string sSymbol, VectorFormula oVector ) :
			base( sSymbol, oVector )
		{
		}
		
		public override double CurrentValue
		{
			get { return DataSource.R; }
		}
	}
}
