namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Defines binary state of enhanced amplifier rating.  The F6 will automatically 
	/// flip into the 'cool down' state if it detects that too much power is being 
	/// dissapated into the amplifier for too long.  During this period of time the 
	/// amplifiers will be limited to concurrent currents of 30 amps on CT1 and 15 amps
	/// on CT2.  These limits hold for F6 firmware versions 3.4 and above.
	/// </summary>
	public enum EEnhancedRatingState : int
	{ 
		/// <summary>
		/// Zero is the normal state, and CoolDown applies the current limits described above.
		/// </summary>
		OK			= 0,
		CoolDown	= 1
	};
}
