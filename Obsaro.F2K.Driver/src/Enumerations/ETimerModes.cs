namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the methods by which a timer can be stopped
  /// </summary>
  internal enum ETimerModes : short
  {
    /// <summary>
    /// TMODE=OFF
    /// </summary>
    Off = 0,
    /// <summary>
    /// TMODE=SRMP
    /// </summary>
    SenseRamp = 1,
    /// <summary>
    /// TMODE=SSET,TDEL,TDUR. In state the timer will be scanned between the time specified in the TDEL parameter and the time set in the TDUR parameter
    /// </summary>
    SenseSetUsingDelayAndDuration = 2,
    /// <summary>
    /// TMODE=SSET. In state the timer will be scanned anytime the sense signal is true.
    /// </summary>
    SenseSetWithoutUsingDelayAndDuration = 3,
    /// <summary>
    /// TMODE=TSTP
    /// </summary>
    TripStop = 4,
    /// <summary>
    /// TMODE=ESTP
    /// </summary>
    ExternalStop = 5,
    /// <summary>
    /// TMODE=EST/,ESTP
    /// </summary>
    ExternalStartExternalStop = 6,
    /// <summary>
    /// TMODE=EST/,TSTP
    /// </summary>
    ExternalStartTripStop = 7,
    /// <summary>
    /// TMODE=C-S-E-S
    /// </summary>
    CloseStartExternalStop = 8,
    /// <summary>
    /// TMODE=CSTR,TSTP
    /// </summary>
    CloseStartTripStop = 9,
    /// <summary>
    /// TMODE=CSTR,RNG
    /// </summary>
    Pulse = 10,
    /// <summary>
    ///   Autosync mode. TMODE=ASYNC
    /// </summary>
    Autosync = 11
  }
}
