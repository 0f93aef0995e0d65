namespace Obsaro.F2K.Driver.Model
	{
	/// <summary>
	/// Null Voltage leaves the battery voltage unset for the next use; the flags default to false.
	/// </summary>
	internal struct BatterySettings
		{
		/// <summary>
		/// The voltage to output the next time the battery is used.
		/// </summary>
		internal int? Voltage;

		/// <summary>
		/// A value indicating whether the battery should be turned on at the start of the next test.
		/// </summary>
		internal bool TurnOnAtStartOfTest;

		/// <summary>
		/// A value indicating whether the battery should be turned off at the end of the next test.
		/// </summary>
		internal bool TurnOffAtEndOfTest;

		/// <summary>
		/// A value indiciating whether the battery should be turned off at the abort of the next test.
		/// </summary>
		internal bool TurnOffAtAbort;
		}
	}
