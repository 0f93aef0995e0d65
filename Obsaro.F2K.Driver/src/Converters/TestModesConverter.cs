/*
 * Converts test modes between ETestModes and the symbols AL, IE and IS. Lower-case input is
 * accepted, and anything else throws ArgumentOutOfRangeException in either direction.
 */
using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	internal static class TestModesConverter
	{
		internal static ETestModes FromString(string name)
		{
			switch (name.ToUpper())
			{
				// Here AL means AllErrorsSenseAndAborting, not the AL symbol that ELogicalNames
				// parsing handles.
				case "AL": return ETestModes.AllErrorsSenseAndAborting;
				case "IE": return ETestModes.IgnoreErrorSignal;
				case "IS": return ETestModes.IgnoreSenseSignal;

				default: throw new ArgumentOutOfRangeException("name", name, "Unknown test mode.");
			}
		}

		internal static String ToSymbol(this ETestModes value)
		{
			switch (value)
			{
				case ETestModes.AllErrorsSenseAndAborting: return "AL";
				case ETestModes.IgnoreErrorSignal: return "IE";
				case ETestModes.IgnoreSenseSignal: return "IS";

				default: throw new ArgumentOutOfRangeException("value", value, "Unknown test mode.");
			}
		}
	}
}
