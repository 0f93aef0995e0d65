using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;

namespace Obsaro.Units
{
	/// <summary>
	/// Time values set through a holder typed as FormulaHolder&lt;double&gt; (expected values and
	/// tolerances).
	/// </summary>
	public static class FormulaHolderTimeExtensions
	{
		/// <summary>
		/// A time holder takes the value in eUnits and stores it in its own units; any other
		/// holder takes the value as it is.
		/// </summary>
		public static void SetCurrentValueInUnits(this FormulaHolder<double> oHolder, double dValue, EDisplayUnitsTime eUnits)
		{
			FormulaHolderUnits<EDisplayUnitsTime> oTime = oHolder as FormulaHolderUnits<EDisplayUnitsTime>;
			if (oTime != null)
			{
				oTime.SetCurrentValueInUnits(dValue, eUnits);
			}
			else
			{
				oHolder.CurrentValue = dValue;
			}
		}
	}
}
