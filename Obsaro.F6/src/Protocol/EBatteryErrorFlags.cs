using System;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// A flag of error conditions due to exceeded limits.
	/// </summary>
	[Flags]
	public enum EBatteryErrorFlags : int
	{ 
		/// <summary>
		/// Bit flags: both limits can be set together as 0x0003.
		/// </summary>
		None			= 0x0000,
		PowerLimit		= 0x0001,
		CurrentLimit	= 0x0002
	};
}
