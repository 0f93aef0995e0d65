/*
 * Abort reason codes stored as 16-bit values, numbered from 0x0000 to 0x0013 with one code per
 * member.
 */
namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Respresents the various reasons an abort signal might be sent.
  /// </summary>
  internal enum EAbortReasons : short
  {
    /// <summary>
    /// Each value is explicit, so adding or moving a member does not shift the codes of the others.
    /// </summary>
    HostComputer = 0x0000,
    SourceFailure = 0x0001,
    FrontPanel = 0x0002,
    SenseTest = 0x0003,
    NoSense = 0x0004,
    FailedSearch = 0x0005,
    ParityError = 0x0006,
    Overrun = 0x0007,
    Framing = 0x0008,
    AbortedByAbortCommand = 0x0009,
    AbortedByStop = 0x000A,
    AmplitudeAtLimit = 0x000B,
    Interlock = 0x000C,
    NeverSense = 0x000D,
    NoPickup = 0x000E,
    NotEnoughOutputVoltage = 0x000F,
    TimerOut = 0x0010,
    UnittestCycleOffset = 0x0011,
    User = 0x0012,
    UserAbortDetected = 0x0013
  }
}
