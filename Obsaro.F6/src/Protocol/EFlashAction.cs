using System;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Flash Actions enumeration.
	/// </summary>
	public enum EFlashAction
	{
		/// <summary>
		/// Starts at 1; there is no zero action.
		/// </summary>
		Start = 1,
		Abort = 2,
		Fill  = 3,
		Test  = 4,
		Do    = 5,
		Verify= 6,
		Read  = 7,
		Version=8,
		Reboot=9
	}
}
