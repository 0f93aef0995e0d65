namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  ///   Represents the synchronization type of the F2253.
  /// </summary>
  internal enum ESynchronizationType
    : short
  {
    /// <summary>
    ///   The amplifier SYNC OUT connection.
    /// </summary>
    Amplifier = 0x0000,

    /// <summary>
    ///   The communication channel SYNC OUT connection (RS-232).
    /// </summary>
    Communications,

    /// <summary>
    ///   The transient SYNC OUT connection.
    /// </summary>
    Transient,

    /// <summary>
    ///   The satellite SYNC OUT connection.
    /// </summary>
    Satellite,

    /// <summary>
    ///   The trigger that causes a hardware change in program execution flow.
    /// </summary>
    HardwareStateChange
  }
}
