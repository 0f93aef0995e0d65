/*
 * Maps EOutputStates values to and from their two-letter symbols, so ToSymbol(FromString(s)) gives
 * back s in upper case for either known symbol.
 */
using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	internal static class OutputStatesConverter
	{
		internal static EOutputStates FromString(string name)
		{
			// Upper-casing first means "of" and "Of" both parse as Off.
			switch (name.ToUpper())
			{
				case "ON": return EOutputStates.On;
				case "OF": return EOutputStates.Off;

				default: throw new ArgumentOutOfRangeException("name", name, "Unknown output state.");
			}
		}

		internal static String ToSymbol(this EOutputStates value)
		{
			switch (value)
			{
				case EOutputStates.On: return "ON";
				case EOutputStates.Off: return "OF";

				default: throw new ArgumentOutOfRangeException("value", value, "Unknown output state.");
			}
		}
	}
}
