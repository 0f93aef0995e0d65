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
			// Counts every current source and notes whether any voltage source is present.
			ContainsVoltage = false;
			CurrentSourcesCount = 0;
			foreach (SourcePinNumber sourcePin in SourcePinNumbers)
			{
				if (sourcePin.SourceType == 'V')
				{
					ContainsVoltage = true;
					continue;
				}

				CurrentSourcesCount++;
			}
		}
	}
}
