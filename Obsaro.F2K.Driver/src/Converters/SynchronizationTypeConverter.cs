/*
 * Maps ESynchronizationType values to and from two-letter symbols. FromString accepts any letter
 * case, and both directions throw ArgumentOutOfRangeException for anything outside the five pairs.
 */
using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	internal static class SynchronizationTypeConverter
	{
		internal static ESynchronizationType FromString(string name)
		{
			// Input is upper-cased before matching, so "sc" returns HardwareStateChange; a null
			// name fails at this call.
			switch (name.ToUpper())
			{
				case "AM": return ESynchronizationType.Amplifier;
				case "CO": return ESynchronizationType.Communications;
				// SC maps to HardwareStateChange, so a symbol cannot be derived from a member
				// name; add new members to both switches together.
				case "SC": return ESynchronizationType.HardwareStateChange;
				case "SA": return ESynchronizationType.Satellite;
				case "TR": return ESynchronizationType.Transient;

				default: throw new ArgumentOutOfRangeException("name", name, "Unknown synchronization type.");
			}
		}

		internal static String ToSymbol(this ESynchronizationType value)
		{
			switch (value)
			{
				case ESynchronizationType.Amplifier: return "AM";
				case ESynchronizationType.Communications: return "CO";
				case ESynchronizationType.HardwareStateChange: return "SC";
				case ESynchronizationType.Satellite: return "SA";
				case ESynchronizationType.Transient: return "TR";

				default: throw new ArgumentOutOfRangeException("value", value, "Unknown synchronization type.");
			}
		}
	}
}
