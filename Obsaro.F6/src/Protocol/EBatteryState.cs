namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Summary description for EBatteryState.
	/// </summary>
	public enum EBatteryState : int
	{ 
		/// <summary>
		/// Inherit is 2, after On and Off.
		/// </summary>
		Off		= 0,
		On		= 1,
		Inherit	= 2
	};
}
