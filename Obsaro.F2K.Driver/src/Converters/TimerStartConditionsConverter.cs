/*
 * Converts timer start conditions between ETimerStartConditions and two-letter symbols. Parsing
 * upper-cases the input first, so "rf" returns NextReferenceZero. Unknown symbols or enum values
 * throw ArgumentOutOfRangeException.
 */
using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	internal static class TimerStartConditionsConverter
	{
		internal static ETimerStartConditions FromString(string name)
		{
			switch (name.ToUpper())
			{
				case "FR": return ETimerStartConditions.FrequencyStep;
				case "GP": return ETimerStartConditions.NextGeneralPurposeInterrupt;
				case "LO": return ETimerStartConditions.NextLocalZero;
				case "RF": return ETimerStartConditions.NextReferenceZero;
				// ON and OF are the same strings the output-state converter uses, but here they
				// give SourceGoingOn and SourceGoingOff, so the chosen converter decides the
				// meaning.
				case "OF": return ETimerStartConditions.SourceGoingOff;
				case "ON": return ETimerStartConditions.SourceGoingOn;

				default: throw new ArgumentOutOfRangeException("name", name, "Unknown timer start condition.");
			}
		}

		/// <summary>
		/// Returns exactly the strings FromString matches, so each value survives a round trip
		/// unchanged.
		/// </summary>
		internal static String ToSymbol(this ETimerStartConditions value)
		{
			switch (value)
			{
				case ETimerStartConditions.FrequencyStep: return "FR";
				case ETimerStartConditions.NextGeneralPurposeInterrupt: return "GP";
				case ETimerStartConditions.NextLocalZero: return "LO";
				case ETimerStartConditions.NextReferenceZero: return "RF";
				case ETimerStartConditions.SourceGoingOff: return "OF";
				case ETimerStartConditions.SourceGoingOn: return "ON";

				default: throw new ArgumentOutOfRangeException("value", value, "Unknown timer start condition.");
			}
		}
	}
}
