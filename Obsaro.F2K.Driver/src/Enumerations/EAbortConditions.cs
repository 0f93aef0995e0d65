namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the various abort conditions.
  /// </summary>
  internal enum EAbortConditions : short
  {
    /// <summary>
    /// The explicit values fix how each condition is represented as a number.
    /// </summary>
    Always = 0x0000,
    IfSense = 0x0001,
    IfNotSense = 0x0002
  }
}
