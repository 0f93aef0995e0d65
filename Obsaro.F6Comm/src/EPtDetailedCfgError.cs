namespace Obsaro.F6.Protocol {

	/// <summary>
	/// Configuration errors
	/// </summary>
	public enum EPtDetailedCfgError {
		/// <summary>
		/// Members take implicit values 0, 1, 2 in order, so inserting one shifts every later
		/// value.
		/// </summary>
		NoError,				 // 0 No errors 
		SrcNotFound,			 // 1 Source not configured 
		AmplitudeRangeError,	 // 2 Amplitude range error 
	}
}
