namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Timer control options
	/// </summary>
	public enum EFpTimerControl
	{
		/// <summary>
		/// Zero means no timer control.
		/// </summary>
		None			= 0,
		SourceOn		= 1,
		SourceOff		= 2,
		Trigger			= 3,
		OnStepChange    = 4
	}

}
