namespace Obsaro.F6.Protocol {

	/// <summary>
	/// wavefrm configuration errors
	/// </summary>
	public enum ETrConfigError {
		/// <summary>
		/// Values 1 to 4 here match ETrError 5 to 8 by name but not by number, so mapping between
		/// them needs an offset.
		/// </summary>
		NoError,			 // 0 no error
		NotPresent,			 // 1 wavefrm does not exist
		WaveformTypeError,   // 2 wavefrm type could not be determined
		CrcError,			 // 3 data CRC failed
		SizeError,			 // 4 data size check failed 
	}
}
