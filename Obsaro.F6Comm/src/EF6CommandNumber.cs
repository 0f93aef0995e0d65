/*
 * Assigns the number of each instrument command. The first member is 1 and every following member
 * takes the next integer, so a member's value depends only on its position. Inserting, removing or
 * reordering a member shifts every value after it, which changes each later command's number.
 * LastCommandNumber follows the final command, so it is one greater than HeartBeatDisable.
 */
namespace Obsaro.F6.Protocol
{
  public enum EF6CommandNumber
  {
    /// <summary>
    /// Fixes the starting value at 1, so no command has the number 0. The members count up from
    /// here, with FrontPanelConfiguration being 2.
    /// </summary>
    FrontPanelOutOfFocus = 1, //DON'T USE - replaced by FrontPanelConfiguration 16-Oct-00
    FrontPanelConfiguration, // 16-Oct-00
    FrontPanelStatusRequest,
    FrontPanelSourceNumericValue,
    FrontPanelTurnSourcesOnOrOff,
    FrontPanelEnableOrDisableSource,
    FrontPanelSourceRangeUpOrDown,
    FrontPanelSourceFrequencyUpOrDown,
    FrontPanelSourceRequest,
    FrontPanelRampSetUpOrDown,
    FrontPanelSystemOutputOnOrOff,
    FrontPanelBatteryOnOrOff,
    FrontPanelFaultRotate,
    FrontPanelTimerStop,
    FrontPanelTimerReset,
    /// <summary>
    /// MemoryWrite falls at 16, counting from FrontPanelOutOfFocus = 1.
    /// </summary>
    MemoryWrite,
    MemoryRead,
    MemoryLogicalOr,
    MemoryLogicalAnd,
    SignalMessage,
    EchoTest,
    FlashLoader,
    KeyCode,
    IPGet,
    IPSet,
    ProtestBasicConfiguration,
    ProtestDetailedConfiguration,
    ProtestStartInputReport,
    ProtestInputReportState,
    ProtestEndInputReport,
    ProtestRunInputReport,
    ProtestConnectionCheck,
    ProtestGetTimers,
    ProtestGetMeasurements,
    ProtestStatusRequest,
    ProtestAbort,
    ProtestSetBatteryVoltage,
    WriteEeprom,
    ReadEeprom,
    OutputFixedValues,
    ReadHardwarePresent,
    AmplifierDiagnostic,
    GetSystemErrors,
    ClearSystemErrors,
    CalculateEepromChecksum,
    TransientDownloadSessionStart,
    TransientDownloadSessionEnd,
    TransientWaveformStart,
    TransientWaveformFill,
    TransientWaveformEnd,
    TransientWaveformAbort,
    TransientWaveformVerify,
    TransientDetailedConfiguration,
    TransientRunTransient,
    TransientMonitorStatus,
    TransientGetTimers,
    TransientAbortTransientRun,
    AdcReset,
    AdcConvert,
    AdcRead,
    AdcWrite,
    ConfigureLogicInput,
    DebugMode,
    ProtestManualRampControl,
    GpsSetUtcMode, //DONT USE GpsSetSourceConfiguration
    GpsGetTimeOfDay,
    GpsStatus,
    GpsGetUtcMode, //DONT USE GpsGetSourceConfiguration
    GpsGetPositionMode,
    GpsSetPosition,
    GpsGetPosition,
    SetMeterType,
    SetMeterRange,
    SetMeterSampleRate,
    GetMeterResult,
    SetShoqMode,
    ProtestExtendedBasicConfiguration,
    /// <summary>
    /// Command78 and Command79 work out to the values their names give, 78 and 79, which confirms
    /// the count from 1. Removing them would shift every later command down by two.
    /// </summary>
    Command78,
    Command79,
    WriteOptionEeprom,
    UpdateDisplay,
    TransientStartInputReport,
    TransientInputReportState,
    TransientEndInputReport,
    AimGetResults,
    AimSetChannels,
    ProtestSetSourceStayOnMask,
    AimGetSourceInfo,
    AimAbortRecording,
    GetMarketingIdentifier, //Eliminate in F6825.
    GooseConfigure,
    GooseTrigger,
    GooseStatus,
    GooseIEDDefine,
    GooseOutput,
    GetCapability,
    F6816Configure,
    ProtestGetTimersExtended, //Set and Get Timers commands are extended for Game runs
    TransientGetTimersExtended, //Set and Get Timers commands are extended for Game runs

    /// <summary>
    /// Counting continues past the blank lines, so ProtestInputReportTransition is 100 and
    /// GetProtocolErrorFlags is 105.
    /// </summary>
    ProtestInputReportTransition,
    TransientInputReportTransition,
    GooseMessageParameters,

    GetBatterySimulationSettings,
    SetBatterySimulationSettings,

    GetProtocolErrorFlags,

    StateProgressReport,  //Added for F6835 client independent.

    /// <summary>
    /// SampledValueBasicConfiguration is 107, and the four sampled-value and MU members that follow
    /// it run to 111.
    /// </summary>
    SampledValueBasicConfiguration, //Added for SV function
    SampledValueDetailedConfiguration,
    SampledValueExtendedBasicConfiguration,
    SampledValueFrontPanelConfiguration,
    MUConfiguration,

    SetTransientCurrentSupervisorThresholds, //Added for Transient current supervisor 
    GetTransientCurrentSupervisorStatus, //Added for Transient current supervisor

    ReadHardwarePresentWithSlave,

    SVMUConfigurationExtended,
    TransientDetailedConfigurationSV,
    GetTransientScalingFactors,
    SetTransientScalingFactors,

    SNTPUnicastClientAddress, // Added for Get / Set SNTP Unicast Client Address of F6Unit

    AlternateFrontPanelConfigure,
    AlternateExtendedBasicConfigureSV,

    TimerConfiguration,

    EEPromAttributesSet,
    EEPromAttributesGet,

    FrontPanelLogicOutputOverride,

    TransientStreamData,

    IPGatewaySet,
    IPGatewayGet,
    
    SVSubscriptionConfigure,
    SVSubscriptionStream,

    Edition2GooseTrigger,
    Edition2GooseIEDDefine,
    Edition2GooseOutput,

    /// <summary>
    /// HeartBeatDisable is 134, so LastCommandNumber is 135. A new command added just above
    /// LastCommandNumber takes 135 and pushes LastCommandNumber to 136.
    /// </summary>
    HeartBeatDisable,
    LastCommandNumber
  }
}
