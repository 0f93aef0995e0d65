using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	/// <summary>
	/// Logical source names. Unlike the other converters, symbols are matched case-sensitively
	/// here.
	/// </summary>
	internal static class LogicalNamesConverter
	{
		/// <summary>
		/// Converts a string into a <see cref="ELogicalNames"/> value. This method is similar to <see cref="Enum.Parse(Type, String)"/>
		/// except it tries to match the two-letter symbol first, and if that fails it tries the full enumeration name.
		/// </summary>
		internal static ELogicalNames FromString(this string name)
		{
			// Case-sensitive: "ma" is not a symbol. It falls through to Enum.Parse, which is also
			// case-sensitive here, so it throws.
			switch (name)
			{
				case "AL": return ELogicalNames.All;
				case "BT": return ELogicalNames.Battery;
				case "CO": return ELogicalNames.Computer;
				case "CC": return ELogicalNames.ControllerInCharge;
				case "MA": return ELogicalNames.Master;
				case "PR": return ELogicalNames.Preset;
				case "SM": return ELogicalNames.SmartSource;
				case "ST": return ELogicalNames.StupidSource;

				default:
					// Lastly, try parsing the full enumeration name, rather than the symbol.
					return (ELogicalNames)Enum.Parse(typeof(ELogicalNames), name);
			}
		}

		/// <summary>
		/// Returns null instead of throwing when neither a symbol nor an enumeration name matches.
		/// </summary>
		internal static ELogicalNames? TryParse(string name)
		{
			bool successful = true;
			ELogicalNames output;

			switch (name)
			{
				case "AL": output = ELogicalNames.All; break;
				case "BT": output = ELogicalNames.Battery; break;
				case "CO": output = ELogicalNames.Computer; break;
				case "CC": output = ELogicalNames.ControllerInCharge; break;
				case "MA": output = ELogicalNames.Master; break;
				case "PR": output = ELogicalNames.Preset; break;
				case "SM": output = ELogicalNames.SmartSource; break;
				case "ST": output = ELogicalNames.StupidSource; break;

				default:
					// Lastly, try parsing the full enumeration name, rather than the symbol.
					successful = Enum.TryParse<ELogicalNames>(name, true, out output);
					break;
			}

			if (successful)
				return output;
			else
				return null;
		}

		/// <summary>
		/// Converts a <see cref="ELogicalNames"/> value into a string using the correct symbol for the device.
		/// For example, the Master source will output "MA" for this symbol.
		/// </summary>
		/// <param name="value">The <see cref="ELogicalNames"/> value to convert to a string.</param>
		/// <returns>A string containing a symbol that F6 will recognize. For the most part a two-letter code.</returns>
		internal static string ToSymbol(this ELogicalNames value)
		{
			// An enumeration member whose own name is exactly two letters is sent as is, with no
			// switch entry needed.
			string output = value.ToString();

			// If the name is already two letters long, it is used as the symbol.
			if (output.Length == 2)
				return output;

			// Otherwise, find the symbol based on the switch.
			switch (value)
			{
				case ELogicalNames.All: output = "AL"; break;
				case ELogicalNames.Battery: output = "BT"; break;
				case ELogicalNames.Computer: output = "CO"; break;
				case ELogicalNames.ControllerInCharge: output = "CC"; break;
				case ELogicalNames.Master: output = "MA"; break;
				case ELogicalNames.Preset: output = "PR"; break;
				case ELogicalNames.SmartSource: output = "SM"; break;
				case ELogicalNames.StupidSource: output = "ST"; break;

				// Reached for undefined numeric values and for members with longer names that have
				// no symbol listed.
				default: throw new ArgumentOutOfRangeException("value", value, "Unknown logical name.");
			}

			return output;
		}
	}
}
