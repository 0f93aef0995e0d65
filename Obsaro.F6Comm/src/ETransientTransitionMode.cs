namespace Obsaro.F6.Protocol {

	/// <summary>
	/// How the ramp the segements transition between
	/// </summary>
	public enum ETransientTransitionMode {
		/// <summary>
		/// EndLoop is 0 and therefore the default transition.
		/// </summary>
		EndLoop = 0,		// Go to start after segement and keep checking
		Immediate = 1,		// Immediately transition to other segment.
	};
}
