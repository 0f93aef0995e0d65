namespace Obsaro.F6.Protocol {

	/// <summary>
	/// Reset is 0, so a default-initialised field reads as Reset.
	/// </summary>
	public enum EPtTimerStatus {
		Reset = 0,
		Running = 1,
		Stopped = 2,
	}
}
