/*
 * Builds one PriSecConverter for each kind of test quantity and picks among them by test point
 * type. The constructor wraps the given ratio holder in amplitude, power and impedance ratio
 * providers, so those seven converters are made fresh for each instance. The frequency, phase,
 * frequency rate and unitless converters use NoRatioProvider and are built once in the static
 * constructor, so every instance exposes the same four objects. TypeConverter is the lookup
 * callers use to get the converter for a test point.
 */
using Obsaro.F6.Model;
using CysaRo.LocalizedStrings;
using Obsaro.Units;

namespace Obsaro.F6.Util
{
	public class CombinedConverters
	{
		/// <summary>
		/// These four are shared by all instances, so a change to one of these converters' settings
		/// is seen through every CombinedConverters.
		/// </summary>
		private static readonly PriSecConverter s_oUnitlessConverter;
		private static readonly PriSecConverter s_oFreqConverter;
		private static readonly PriSecConverter s_oPhaseConverter;
		private static readonly PriSecConverter s_oFreqRateConverter;

		public PriSecConverter CurrentConverter
		{ get; }

		public PriSecConverter VoltageConverter
		{ get; }

		public PriSecConverter VpHzConverter
		{ get; }

		public PriSecConverter PowerConverter
		{ get; }

		public PriSecConverter ImpedanceConverter
		{ get; }

		public PriSecConverter UnitlessConverter
		{ get; }

		public PriSecConverter FreqConverter
		{ get; }

		public PriSecConverter PhaseConverter
		{ get; }

		public PriSecConverter CurrentRateConverter
		{ get; }

		public PriSecConverter VoltageRateConverter
		{ get; }

		public PriSecConverter FreqRateConverter
		{ get; }

		static CombinedConverters()
		{
			s_oUnitlessConverter = new PriSecConverter(new NoRatioProvider())
			{
				Decimals = 3,
			};

			s_oFreqConverter = new PriSecConverter(new NoRatioProvider { Units = " Hz" })
			{
				Decimals = 3,
			};

			// Phase is the only ratio-free converter that also sets TruncateDecimals.
			s_oPhaseConverter = new PriSecConverter(new NoRatioProvider { Units = SR.EDisplayUnitsRotation_Degrees_SYMBOL })
			{
				Decimals = 3,
				TruncateDecimals = 2
			};

			s_oFreqRateConverter = new PriSecConverter(new NoRatioProvider { Units = " Hz/s" })
			{
				Decimals = 3,
			};
		}

		public CombinedConverters(ICTVTRatioHolder oRatioHolder)
		{
			// The three flags vary only across the amplitude converters: the first is set for the
			// voltage-based ones, the second for both rate converters, and the third only for
			// VpHz.
			CurrentConverter = new PriSecConverter(new AmplitudeRatioProvider(oRatioHolder, false, false, false))
			{
				Decimals = 4,
				TruncateDecimals = 1
			};

			VoltageConverter = new PriSecConverter(new AmplitudeRatioProvider(oRatioHolder, true, false, false))
			{
				Decimals = 3
			};

			VpHzConverter = new PriSecConverter(new AmplitudeRatioProvider(oRatioHolder, true, false, true))
			{
				Decimals = 3
			};

			PowerConverter = new PriSecConverter(new PowerRatioProvider(oRatioHolder))
			{
				Decimals = 3
			};

			ImpedanceConverter = new PriSecConverter(new ImpedanceRatioProvider(oRatioHolder))
			{
				Decimals = 3
			};

			CurrentRateConverter = new PriSecConverter(new AmplitudeRatioProvider(oRatioHolder, false, true, false))
			{
				Decimals = 4,
				TruncateDecimals = 1
			};

			VoltageRateConverter = new PriSecConverter(new AmplitudeRatioProvider(oRatioHolder, true, true, false))
			{
				Decimals = 3
			};

			// These assign the shared static instances rather than new ones.
			UnitlessConverter = s_oUnitlessConverter;
			FreqConverter = s_oFreqConverter;
			PhaseConverter = s_oPhaseConverter;
			FreqRateConverter = s_oFreqRateConverter;
		}

		public PriSecConverter TypeConverter(ETestPointType eType)
		{
			// PhaseAngle and Angle share one converter, and any type not listed, including values
			// outside the enum, falls to the unitless converter.
			switch(eType)
			{
				case ETestPointType.Current:
					return CurrentConverter;

				case ETestPointType.VperHz:
					return VpHzConverter;

				case ETestPointType.Voltage:
					return VoltageConverter;

				case ETestPointType.Freq:
					return FreqConverter;

				case ETestPointType.PhaseAngle:
				case ETestPointType.Angle:
					return PhaseConverter;

				case ETestPointType.ROCOC:
					return CurrentRateConverter;

				case ETestPointType.ROCOV:
					return VoltageRateConverter;

				case ETestPointType.ROCOF:
					return FreqRateConverter;

				case ETestPointType.Ohms:
					return ImpedanceConverter;

				default:
					return UnitlessConverter;
			}
		}
	}
}
