namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Specifies the requested output source state
	/// </summary>
	public enum EFpSourceState
	{ 
		/// <summary>
		/// Enable is 2, separate from On.
		/// </summary>
		Off		= 0,
		On		= 1,
		Enable	= 2
	}
}
