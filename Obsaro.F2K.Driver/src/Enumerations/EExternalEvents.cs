namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the conditions that cause SENSE to be true.
  /// </summary>
  internal enum EExternalEvents : short
  {
    /// <summary>
    /// The trailing comments give each value in binary.
    /// </summary>
    ACGoingOn = 0x0000, // 0000 B
    ACGoingOff = 0x0001, // 0001 B
    ContactOpenToClose = 0x0002, // 0010 B
    ContactCloseToOpen = 0x0003, // 0011 B
    Off = 0x0004 // 0100 B
  }
}
