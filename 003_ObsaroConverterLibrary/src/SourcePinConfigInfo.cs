using System;
using System.Collections.Generic;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Pin number of a wired input/output.
	/// </summary>
	public class WiredIOPinNumberInfo
	{
		/// <summary>
		/// Position of the wired input or output this pin belongs to.
		/// </summary>
		public int WiredIndex { get; set; }

		public int PinId { get; set; }
	}

	/// <summary>
	/// Pin number of a source.
	/// </summary>
	public class SourcePinNumber
	{
		public string Name { get; set; }

		public int PinId { get; set; }

		/// <summary>
		/// 'V' marks a voltage source; any other value is counted as a current source.
		/// </summary>
		public char SourceType { get; set; }
	}

	/// <summary>
	/// Source pin configuration.
	/// </summary>
	public class SourcePinConfigInfo
	{
		public List<SourcePinNumber> SourcePinNumbers { get; set; }

		public bool ContainsVoltage { get; set; }

		public int CurrentSourcesCount { get; set; }

		public SourcePinConfigInfo()
		{
			SourcePinNumbers = new List<SourcePinNumber>();
		}

		public void Initialize()
		{
			// Stops at the first voltage source, so only current sources listed before it are
			// counted, and repeated calls keep adding to the count.
			foreach (SourcePinNumber sourcePin in SourcePinNumbers)
			{
				if (sourcePin.SourceType == 'V')
				{
					ContainsVoltage = true;
					return;
				}

				CurrentSourcesCount++;
			}
		}
	}
}
