namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  ///   Represents the different modes of operation for states
  /// </summary>
  internal enum ETestModes
    : short
  {
    /// <summary>
    /// Explicit values hold each mode at 0, 1 or 2.
    /// </summary>
    AllErrorsSenseAndAborting = 0x0000,
    IgnoreSenseSignal = 0x0001,
    IgnoreErrorSignal = 0x0002
  }
}
