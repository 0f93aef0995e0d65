/*
 * Converts zero-crossing synchronization settings between EZeroCrossingSynchronization and the
 * symbols SO and SY. Parsing ignores letter case, and anything else throws
 * ArgumentOutOfRangeException.
 */
using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	internal static class ZeroCrossingSynchronizationConverter
	{
		internal static EZeroCrossingSynchronization FromString(string name)
		{
			switch (name.ToUpper())
			{
				case "SO": return EZeroCrossingSynchronization.LocalSource;
				case "SY": return EZeroCrossingSynchronization.SystemReference;

				default: throw new ArgumentOutOfRangeException("name", name, "Unknown cycle type.");
			}
		}

		internal static String ToSymbol(this EZeroCrossingSynchronization value)
		{
			// The cases are ordered differently from FromString, but the pairs match:
			// SystemReference gives SY and LocalSource gives SO.
			switch (value)
			{
				case EZeroCrossingSynchronization.SystemReference: return "SY";
				case EZeroCrossingSynchronization.LocalSource: return "SO";

				default: throw new ArgumentOutOfRangeException("value", value, "Unknown cycle type.");
			}
		}
	}
}
