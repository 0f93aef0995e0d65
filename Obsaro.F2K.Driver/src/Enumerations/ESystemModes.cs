namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  ///   Represents the mode(s) of operation of the F2253
  /// </summary>
  internal enum ESystemModes
    : short
  {
    /// <summary>
    /// The values are fixed explicitly from 0 through 4.
    /// </summary>
    LocalFrontPanel = 0x0000,
    RemoteMiniController = 0x0001,
    RemoteProtectionSuite = 0x0002,
    Transient = 0x0003,
    RemoteStateSSimul = 0x0004
  }
}
