/*
 * Every read of CurrentValue returns DataSource.Y directly, with nothing cached between reads.
 */
namespace Obsaro.FormulaEngine
{
	public class VectorYPseudoFormula : VectorPseudoFormula
	{
		public	VectorYPseudoFormula( string sSymbol, VectorFormula oVector ) :
			base( sSymbol, oVector )
		{
		}
		
		public override double CurrentValue
		{
			get { return DataSource.Y; }
		}
	}
}
