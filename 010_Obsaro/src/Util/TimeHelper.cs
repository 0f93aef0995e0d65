using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.Util
{
	/// <summary>
	/// Time display units as milliseconds: a time in milliseconds divided by the factor gives it
	/// in the display units.
	/// </summary>
	public static class TimeHelper
	{
		/// <summary>
		/// Milliseconds per display unit; a cycle lasts one period of dfFrequency.
		/// </summary>
		public static double DisplayTimeUnitsFactor(EDisplayUnitsTime eUnits, double dfFrequency)
		{
			double dfUnitsPerSecond = eUnits == EDisplayUnitsTime.Cycles ? dfFrequency : TimeUnitsConverter.Instance.UnitsFactor(eUnits);
			return 1000.0 / dfUnitsPerSecond;
		}
	}
}
