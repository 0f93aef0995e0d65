using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// This is a quick and dirty solution to the problem of having formulas that reference hard coded symbols that are stored in the Relay class.
	/// </summary>
	public class PseudoFormulaHolder<TSource> : FormulaHolder<double> 
	{
		/// <summary>
		/// The source data of the pseudo holder.
		/// </summary>
		public TSource DataSource { get; set; }

		/// <summary>
		/// The symbol is fixed at construction; the value comes from CurrentValue, which subclasses
		/// override to read DataSource.
		/// </summary>
		public PseudoFormulaHolder( string sSymbol )
		{
			SetPseudoFormula( sSymbol );
		}

		protected override string ComputedValueString
		{
			// Shows the live CurrentValue rather than a stored formula result.
			get { return CurrentValue.ToString(); }
		}
	}
}
