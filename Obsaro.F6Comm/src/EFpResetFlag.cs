namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// This flag is used to determine if a fault test should reset timers, statistics, and displayed result.
  /// </summary>
  public enum EFpResetFlag
  {
    All         = 0,
    LogicSettings  = 1,
    None      = 2,
    ResetTest   = 3,
    Battery     = 4,

    // The calibration's names.
    eFP_HARD_RESET = All
  }
}
