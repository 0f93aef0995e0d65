/*
 * Every read of CurrentValue returns DataSource.X directly, with nothing cached between reads.
 */
namespace Obsaro.FormulaEngine
{
	public class VectorXPseudoFormula : VectorPseudoFormula
	{
		public	VectorXPseudoFormula( string sSymbol, VectorFormula oVector ) :
			base( sSymbol, oVector )
		{
		}
		
		public override double CurrentValue
		{
			get { return DataSource.X; }
		}
	}
}
