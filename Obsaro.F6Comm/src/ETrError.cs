namespace Obsaro.F6.Protocol {

	/// <summary>
	/// waveform configuration errors
	/// </summary>
	public enum ETrError {
		/// <summary>
		/// Implicit numbering: NotPresent through SizeError are 5 to 8, not the 1 to 4 they have in
		/// ETrConfigError.
		/// </summary>
		NoError,				// 0 No errors 
		/// <summary>
		/// Value 1.
		/// </summary>
		NoEndRecieved,			// 1 Timed out, no end received 
        OutOfMemory,            // 2 out of memory, having done all that could have been done. 
        OutOfSequence,          // 3 out of sequence; 
        NoStartReceived,        // 4 no start received; 
		/// <summary>
		/// Value 5.
		/// </summary>
		NotPresent,				// 5 wavefrm does not exist
		WaveformTypeError,		// 6 wavefrm type could not be determined
		CrcError,				// 7 data CRC failed
		SizeError,				// 8 data size check failed 
	}
}
