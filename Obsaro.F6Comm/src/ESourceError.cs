namespace Obsaro.F6.Protocol {

	/// <summary>
	/// Source errors
	/// </summary>
	public enum ESourceError {
		 /// <summary>
		 /// Entries up to DistortionDetection take implicit values 0 to 9, so their order fixes
		 /// their numbers.
		 /// </summary>
		 TransientOver1500ms,   // 0 Transient over 1500 ms error
		 PeakCurrent,           // 1 Peak current limit exceeded
		 ClipFast,              // 2 Fast clipping monitor tripped
		 ClipSlow,              // 3 Slow clipping monitor tripped
		 ClipSustain,           // 4 Sustained clipping monitor tripped
		 SvSubscriptionNoSamples,	// 5 The Sv subscription streaming wsa not received in time
		 SvSubscriptionOverflow,		// 6 The sv subscription streaming sample buffer overflowed
		 SvSubscriptionLostPackets,		// 7 The sv subscription streaming sample data was lost due to packets lost in flight.
		 SourceDisabled,           // 8 Source relay disabled outputs (high voltage & current)
		 DistortionDetection,		// 9 Source wave form distortion detection tripped
		 /// <summary>
		 /// Values 10 to 12 are skipped; the explicit numbers here keep the battery and hardware
		 /// errors at 13 to 15 whatever comes before.
		 /// </summary>
		 BatteryPowerLimit = 13,    // 13 Battery is delivering max power limit
		 BatteryCurrentLimit = 14,    // 14 Battery is delivering too much current.
		 MissingHardware = 15,       // 15 Detected incompatible hardware
	}
}
