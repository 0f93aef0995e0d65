namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Specifies which property of a Selected Source is to be changed by the Up & Down knobs on the Front Panel
	/// </summary>
	public enum EFpApplyChangeTo
	{
		/// <summary>
		/// Zero selects amplitude.
		/// </summary>
		Amplitude = 0,
		Phase	  = 1,
		Frequency = 2
	}
}
