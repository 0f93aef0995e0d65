using Obsaro.Infrastructure;

namespace Obsaro.Units
{
	/// <summary>
	/// Time in seconds (the base unit) shown in seconds, milliseconds, microseconds or cycles of the
	/// reference frequency.
	/// </summary>
	public class TimeUnitsConverter : UnitsConverter<EDisplayUnitsTime>
	{
		private static TimeUnitsConverter s_oConverter = new TimeUnitsConverter();
		public static TimeUnitsConverter Instance
		{
			get { return s_oConverter; }
		}

		private double m_dReferenceFrequency = 60.0;

		/// <summary>
		/// Frequency whose cycles count the time when shown in cycles; 60 Hz until set.
		/// </summary>
		public double ReferenceFrequency
		{
			get { return m_dReferenceFrequency; }
			set { m_dReferenceFrequency = value; }
		}

		/// <summary>
		/// One second is 1000 ms, 1000000 us or ReferenceFrequency cycles.
		/// </summary>
		public override double UnitsFactor(EDisplayUnitsTime eScale)
		{
			switch (eScale)
			{
				case EDisplayUnitsTime.Milliseconds:
					return 1000.0;
				case EDisplayUnitsTime.Microseconds:
					return 1000000.0;
				case EDisplayUnitsTime.Cycles:
					return m_dReferenceFrequency;
			}

			return 1.0;
		}

		/// <summary>
		/// What a time shown in the preferred time units is multiplied by to give it in the model's
		/// units (a model time is divided by it to show it); cycles count periods of dfCyclesRefFreq
		/// (the reference frequency when 0). For example, seconds shown as milliseconds give 0.001.
		/// </summary>
		public static double GetDisplayToModelScaleFactor(Obsaro.Preferences.SessionPreferences oPreferences, ETimeBindingUnits eModelUnits, double dfCyclesRefFreq)
		{
			double dfFreq = dfCyclesRefFreq > 0 ? dfCyclesRefFreq : s_oConverter.ReferenceFrequency;
			double dfModelSeconds;
			switch (eModelUnits)
			{
				case ETimeBindingUnits.Milliseconds:
					dfModelSeconds = 1e-3;
					break;
				case ETimeBindingUnits.Microseconds:
					dfModelSeconds = 1e-6;
					break;
				case ETimeBindingUnits.Cycles:
					dfModelSeconds = 1.0 / dfFreq;
					break;
				default:
					dfModelSeconds = 1.0;
					break;
			}
			double dfDisplayPerSecond = oPreferences.UnitsTime == EDisplayUnitsTime.Cycles ? dfFreq : s_oConverter.UnitsFactor(oPreferences.UnitsTime);
			return 1.0 / (dfModelSeconds * dfDisplayPerSecond);
		}

		/// <summary>
		/// The decimals of SessionPreferences' time formats: 1 for ms, 2 for cycles, 4 for seconds.
		/// </summary>
		public override int Precision(EDisplayUnitsTime eScale)
		{
			switch (eScale)
			{
				case EDisplayUnitsTime.Milliseconds:
					return 1;
				case EDisplayUnitsTime.Cycles:
					return 2;
			}

			return 4;
		}
	}
}
