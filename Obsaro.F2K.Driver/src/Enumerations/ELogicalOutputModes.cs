namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  ///   Represents the mode of operation of the logical output (off, phase shifted, transient playback).
  /// </summary>
  internal enum ELogicalOutputModes
    : short
  {
    /// <summary>
    /// Explicit values keep the codes 0 to 3 fixed.
    /// </summary>
    SourceFollow = 0x0000,
    ImmediateSet = 0x0001,
    ReferenceZeroSet = 0x0002,
    Transient = 0x0003
  }
}
