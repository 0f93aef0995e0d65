namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the point in the sine wave at which ramp amount is defined.
  /// </summary>
  internal enum ECycleTypes
  {
    /// <summary>
    /// This enum has no declared base type, so it is an int, unlike the short-based codes.
    /// </summary>
    LocalZeroCrossing = 0x0,
    ReferenceZeroCrossing = 0x1
  }
}
