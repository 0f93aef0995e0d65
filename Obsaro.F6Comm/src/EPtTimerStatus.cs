namespace Obsaro.F6.Protocol {

	/// <summary>
	/// Reset is 0, so a default-initialised field reads as Reset.
	/// </summary>
	public enum EPtTimerStatus {
		Reset = 0,
		Running = 1,
		Stopped = 2,

		// Names the model, the control panel and calibration use for the same three states.
		DidNotStart = Reset,
		NotRunning = Reset,
		Idle = Reset,
		PtTimerNone = Reset,
		tmNoneActive = Reset,
		OFF = Reset,
		Triggered = Running,
		ACTIVE = Running,
		RunningFinished = Stopped,
		NO_OPERATION = Stopped,
	}
}
