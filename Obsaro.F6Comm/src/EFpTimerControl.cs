namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// This flag determines how timers are controlled and conditioned for recloser operation.
  /// </summary>
  public enum EFpTimerControl
  {
    /// <summary>
    /// Timers are independent of the source state.
    /// </summary>
    None          = 0,

    /// <summary>
    /// Timers are started based on the source on transistion.
    /// </summary>
    SourceOn      = 1,

    /// <summary>
    /// Timers are started based on the source off transistion.
    /// </summary>
    SourceOff     = 2,

    /// <summary>
    /// Timers are started based on the trigger setting.
    /// </summary>
    Trigger       = 3,

    /// <summary>
    /// Timers are started based on the step change setting.
    /// </summary>
    OnStepChange  = 4,

    // The F6x import's names.
    NONE          = None,
    TRIGGER       = Trigger,

    // The calibration's names.
    eFP_TMR_XOR_TIMER_DELAY_CONTROL = 5,
    eFP_TMR_XOR_TIME_SIGNAL_CONTROL = 6
  }
}
