namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the various abort types.
  /// </summary>
  internal enum EAbortTypes : short
  {
    /// <summary>
    /// The numbers are set explicitly, so they stay the same if the members move.
    /// </summary>
    FlushQueue = 0x0000,
    SystemOutputOffAndFlushQueue = 0x0001,
    NotBatteryAndFlushQueue = 0x0002,
    AllSourcesOffAndFlushQueue = 0x0003
  }
}
