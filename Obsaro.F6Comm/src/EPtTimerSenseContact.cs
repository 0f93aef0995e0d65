namespace Obsaro.F6.Protocol {

	/// <summary>
	/// Timer Start Modes for Ptest Protocol
	/// </summary>
	/// 
	public enum EPtTimerSenseContact {
		/// <summary>
		/// Numbered from 0, unlike ETrTimerSenseContact which starts the same names at 1.
		/// </summary>
		OnOpen_OffClose = 0,
		OffClose_OnOpen = 1,
		OnOpen_OffClose_OnOpen = 2,
		OffClose_OnOpen_OffClose = 3,
	};
}
