/*
 * Defines the numeric codes that tag each driver message type, plus a two-value on/off switch.
 * Codes are grouped into blocks by numeric range: commands from 0, requests from 4096, sequencing
 * steps from 8192, test requests from 12288, waveform downloads from 20480 and status or error
 * reports from 30000. The message codes are stored as 16-bit short values, so any new code must
 * stay within -32768 to 32767; the highest used here is 30009. Warning 1591, for missing XML
 * comments on public members, is disabled for the whole file and restored at its end.
 */
#pragma warning disable 1591

using System;

namespace Obsaro.F2K.Driver.Messages
	{
	#region Enumerations
	/// <remarks>
	/// Corresponds to EMessageType::
	/// </remarks>
	internal enum EMessageType : short
		{
		// ReadOutput Message Type
		ReadOutput = -1000,
		// Unknown Message Type
		Unknown = -1,
		// F2000 Message Types
		SetSystemMode = 0,
		/// <summary>
		/// Each command code is set explicitly, so reordering members never changes a code, but a
		/// new command needs a number not already taken.
		/// </summary>
		SetAmplitude = 1,
		SetPhase = 2,
		SetFrequency = 3,
		DeltaAmplitude = 4,
		DeltaPhase = 5,
		DeltaFrequency = 6,
		SetHarmonic = 7,
		SetRange = 8,
		FindRange = 9,
		ResetTimer = 10,
		SetTimerStart = 11,
		SetTimerStop = 12,
		SetExternalEvent = 13,
		SetTimerMode = 14,
		SetSourceState = 15,
		SetSystemOutput = 16,
		SetClockDriver = 17,
		SetZeroCrossing = 18,
		SetSenseDelay = 19,
		SetSenseDuration = 20,
		Reinitialize = 21,
		SelectMaster = 22,
		SetNetworkAddress = 23,
		SetFrequencyRampRate = 24,
		SetSynonym = 25,
		Abort = 26,
		SetBaseFrequency = 27,
		DisableOption = 28,
		SetBatteryAmplitude = 29,
		PostToSyncMailbox = 30,
		AdjustSlaveIPs = 31,
		FaultRotate = 32,
		SendWyeFaultData = 33,
		SetFaultData = 34,
		SendFaultInitial = 35,
		SetFaultInitial = 36,
		ClockFaultData = 37,
		CheckProtestRevisionNumber = 38,
		SetTWGLowpassFilterBandwith = 39,
		SetWaveformParameters = 40,
		SetSampleRate = 41,
		SetSourcingParameters = 42,
		SetTimerStartSample = 43,
		SelectTransientTestToPlay = 44,
		SetSatelliteParameters = 45,
		SetTWGStartRegister = 46,
		SetTWGPhaseRegister = 47,
		SetSatellitePosition = 48,
		SetSatelliteGPSUTCMode = 49,
		SetSatelliteTimeZone = 50,
		// F6800 Message Types
		SetAmplitude32 = 51,
		/// <summary>
		/// The 32-bit variants continue the command numbering after 50 instead of opening a new
		/// block, so they share the range below 4096.
		/// </summary>
		SetFrequency32 = 52,
		DeltaAmplitude32 = 53,
		DeltaFrequency32 = 54,
		FindAmplitude32Range = 55,
		SetFaultData32 = 56,
		SetFaultInitial32 = 57,
		SetLogicOutputMode = 58,
		ReplaceLogicOutput = 59,
		ToggleLogicOutput = 60,
		// F2000 Message Types
		CompleteRequest = 4096,
		/// <summary>
		/// Requests begin at 4096, so request codes cannot collide with command codes while
		/// commands stay below that value.
		/// </summary>
		SenseRequest = 4097,
		SystemConfigurationRequest = 4098,
		SourceStatusRequest = 4099,
		TimerValueRequest = 4100,
		AmplitudeValueRequest = 4101,
		PhaseValueRequest = 4102,
		FrequencyValueRequest = 4103,
		SourceStateRequest = 4104,
		BatteryStatusRequest = 4105,
		MaxAmplitudeValueRequest = 4106,
		ListOfTestsLoadedRequest = 4107,
		FreeTWFMemoryRequest = 4108,
		TestConfigurationRequest = 4109,
		SatelliteRequestTimeOfDay = 4110,
		SatelliteRequestGPSPosition = 4111,
		SatelliteRequestStatus = 4112,
		SatelliteRequestGPSUTCMode = 4113,
		SatelliteRequestGPSPositionMode = 4114,
		// F6800 Request Message Types
		SourceStatus32Request = 4115,
		/// <summary>
		/// The F6800 requests extend the same block, continuing from 4114.
		/// </summary>
		Timer64ValueRequest = 4116,
		Amplitude32ValueRequest = 4117,
		Frequency32ValueRequest = 4118,
		MaxAmplitude32ValueRequest = 4119,
		// F2000 Message Types
		Delay = 8192,
		/// <summary>
		/// Sequencing steps form their own block starting at 8192.
		/// </summary>
		Synchronize = 8193,
		AwaitEvent = 8194,
		// F2000 Message Types
		GoNoGoRequest = 12288,
		/// <summary>
		/// Test requests start at 12288; the F6800 entries continue after SearchRequest at 12293.
		/// </summary>
		PulsedAmplitudeRampRequest = 12289,
		PulsedPhaseRampRequest = 12290,
		PulsedFrequencyRampRequest = 12291,
		SearchRequest = 12292,
		// F6800 Request Message Types
		PulsedAmplitude32RampRequest = 12293,
		PulsedFrequency32RampRequest = 12294,
		Search32Request = 12295,
		AutoSynchronizerTest = 12296,
		AutoSynchronizerTest32 = 12297,
		// Download Transient Message Types
		DownloadTransientWaveformASCII = 20480,
		/// <summary>
		/// Waveform download codes occupy the block starting at 20480.
		/// </summary>
		DownloadTransientWaveformBinary = 20481,
		DownloadComplete = 20482,
		HighspeedDownloadTransientWaveformBinary = 20483,
		// F2000 Message Types
		SetUpError = 30000,
		/// <summary>
		/// Status and error reports start at 30000 and run through 30009.
		/// </summary>
		SourceError = 30001,
		TestCompletionCode = 30002,
		NonControllerConfiguration = 30003,
		AbortStatus = 30004,
		// slave specific(count master)
		SlaveHarmonic = 30005,
		// all masters
		MasterHarmonicTable = 30006,
		// all ( slave & master)
		NotEnoughTransientWaveformMemory = 30007,
		// F2000 Message Types
		TransientWaveformMemoryError = 30008,
		// F6800 Message types
		FlashLoaderStatus = 30009,
		};

	/// <summary>
	/// On is 0 and Off is 1, so default(EOnOff) is On and casting the integer 1 gives Off.
	/// </summary>
	public enum EOnOff : int
		{
		On = 0,
		Off = 1,
		};


	#endregion

	#region Messages

	#endregion

	#region Addressers

	#endregion
	}

#pragma warning restore 1591
