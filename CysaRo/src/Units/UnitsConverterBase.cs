using System;
using System.Text;

namespace Obsaro.Units
{
	/// <summary>
	/// Base of the units converters. Each converter knows one enum of display units; the untyped
	/// members take that enum boxed, for callers (grid bindings) that hold it as an object.
	/// </summary>
	public abstract class UnitsConverterBase
	{
		/// <summary>
		/// Factor that turns a value in eFrom units into eTo units.
		/// </summary>
		public abstract double Factor(object eFrom, object eTo);

		public abstract string UnitSymbol(object eScale);

		public abstract string NumberFormat(object eScale);

		/// <summary>
		/// Custom numeric format for a grid cell: the number format followed by the unit symbol.
		/// </summary>
		public abstract string GridFormatString(object eScale);

		/// <summary>
		/// Composite format with a {0} slot for the value (or formula) followed by the unit symbol.
		/// </summary>
		public abstract string FormatString(object eScale);

		/// <summary>
		/// Escapes every character of the text, so that a symbol such as "0" or "#" inside it
		/// shows as text in a custom numeric format.
		/// </summary>
		public static string EscapedFormatString(string sText)
		{
			if (String.IsNullOrEmpty(sText))
			{
				return String.Empty;
			}

			StringBuilder oBuilder = new StringBuilder(sText.Length * 2);
			foreach (char c in sText)
			{
				oBuilder.Append('\\');
				oBuilder.Append(c);
			}
			return oBuilder.ToString();
		}
	}
}
