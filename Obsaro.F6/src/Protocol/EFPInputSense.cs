namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Sense of a front panel logic input.
	/// </summary>
	public enum EFPInputSense
	{
		/// <summary>
		/// Zero is OpenClose, the default sense.
		/// </summary>
		OpenClose		= 0,
		CloseOpen		= 1
	}
}
