using System;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Specifies the range in which the Range UP/Down buttons on the F6 Front panel will change the current source.
	/// </summary>
	public enum EFpRangeAcDc
	{
		/// <summary>
		/// Zero selects AC.
		/// </summary>
		AC			= 0,
		DCPlus		= 1,
		DCMinus		= 2
	}
}
