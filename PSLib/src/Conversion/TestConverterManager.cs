using System.ComponentModel;

namespace Obsaro.PSLib.Conversion
{
	/// <summary>
	/// Type converters of the test structures, as the characteristic panels name them.
	/// </summary>
	public static class TestConverterManager
	{
		/// <summary>
		/// Shows a fault element structure as an expandable entry of a property grid.
		/// </summary>
		public class FaultElementStructConverter : ExpandableObjectConverter
		{
		}
	}
}
