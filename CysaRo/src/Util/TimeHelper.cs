using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.Util
{
	/// <summary>
	/// Time display units as microseconds (the test set's time counts): a time in microseconds
	/// divided by the factor gives it in the display units.
	/// </summary>
	public static class TimeHelper
	{
		/// <summary>
		/// Microseconds per display unit; a cycle lasts one period of dfFrequency.
		/// </summary>
		public static double DisplayTimeUnitsFactor(EDisplayUnitsTime eUnits, double dfFrequency)
		{
			double dfUnitsPerSecond = eUnits == EDisplayUnitsTime.Cycles ? dfFrequency : TimeUnitsConverter.Instance.UnitsFactor(eUnits);
			return 1000000.0 / dfUnitsPerSecond;
		}
	}
}
