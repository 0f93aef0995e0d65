/*
 * Converts system modes between ESystemModes and two-letter symbols. Parsing ignores letter case,
 * and any symbol or value outside the five mapped pairs raises ArgumentOutOfRangeException.
 */
using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	internal static class SystemModesConverter
	{
		internal static ESystemModes FromString(string name)
		{
			switch (name.ToUpper())
			{
				case "LO": return ESystemModes.LocalFrontPanel;
				case "MI": return ESystemModes.RemoteMiniController;
				case "RM": return ESystemModes.RemoteProtectionSuite;
				case "RS": return ESystemModes.RemoteStateSSimul;
				// TR also parses in the synchronization-type converter, so what a symbol means
				// depends on which converter the caller picks.
				case "TR": return ESystemModes.Transient;

				default: throw new ArgumentOutOfRangeException("name", name, "Unknown system mode.");
			}
		}

		internal static String ToSymbol(this ESystemModes value)
		{
			switch (value)
			{
				case ESystemModes.LocalFrontPanel: return "LO";
				case ESystemModes.RemoteMiniController: return "MI";
				case ESystemModes.RemoteProtectionSuite: return "RM";
				case ESystemModes.RemoteStateSSimul: return "RS";
				case ESystemModes.Transient: return "TR";

				default: throw new ArgumentOutOfRangeException("value", value, "Unknown system mode.");
			}
		}
	}
}
