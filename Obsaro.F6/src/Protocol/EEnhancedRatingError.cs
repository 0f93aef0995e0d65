namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Summary description for EEnhancedRatingError.
	/// </summary>
	public enum EEnhancedRatingError : int
	{ 
		/// <summary>
		/// Zero means OK.
		/// </summary>
		OK					= 0,
		NoResponseFromSlave	= 1
	};
}
