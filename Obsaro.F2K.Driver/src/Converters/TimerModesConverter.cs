/*
 * Converts the twelve timer modes between ETimerModes and their two-letter symbols. FromString
 * upper-cases its input before matching, and ToSymbol is its exact inverse, so each mapping must
 * be edited in both switches together. Unmapped text or enum values throw
 * ArgumentOutOfRangeException.
 */
using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	internal static class TimerModesConverter
	{
		internal static ETimerModes FromString(string name)
		{
			switch (name.ToUpper())
			{
				// Symbols don't follow the member names: ST is Autosync while SP is TripStop, so
				// look symbols up here rather than deriving them.
				case "ST": return ETimerModes.Autosync;
				case "CE": return ETimerModes.CloseStartExternalStop;
				case "CT": return ETimerModes.CloseStartTripStop;
				case "EE": return ETimerModes.ExternalStartExternalStop;
				case "ET": return ETimerModes.ExternalStartTripStop;
				case "EX": return ETimerModes.ExternalStop;
				// OF also means Off in the output-state converter and SourceGoingOff for timer
				// start conditions.
				case "OF": return ETimerModes.Off;
				case "PL": return ETimerModes.Pulse;
				case "SR": return ETimerModes.SenseRamp;
				case "SS": return ETimerModes.SenseSetUsingDelayAndDuration;
				case "SE": return ETimerModes.SenseSetWithoutUsingDelayAndDuration;
				case "SP": return ETimerModes.TripStop;

				default: throw new ArgumentOutOfRangeException("name", name, "Unknown timer mode.");
			}
		}

		internal static String ToSymbol(this ETimerModes value)
		{
			switch (value)
			{
				case ETimerModes.Autosync: return "ST";
				case ETimerModes.CloseStartExternalStop: return "CE";
				case ETimerModes.CloseStartTripStop: return "CT";
				case ETimerModes.ExternalStartExternalStop: return "EE";
				case ETimerModes.ExternalStartTripStop: return "ET";
				case ETimerModes.ExternalStop: return "EX";
				case ETimerModes.Off: return "OF";
				case ETimerModes.Pulse: return "PL";
				case ETimerModes.SenseRamp: return "SR";
				case ETimerModes.SenseSetUsingDelayAndDuration: return "SS";
				case ETimerModes.SenseSetWithoutUsingDelayAndDuration: return "SE";
				case ETimerModes.TripStop: return "SP";

				default: throw new ArgumentOutOfRangeException("value", value, "Unknown timer mode.");
			}
		}
	}
}
