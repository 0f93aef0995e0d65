namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the method by which zero crossing information is obtained.
  /// </summary>
  internal enum EZeroCrossingSynchronization : short
  {
    /// <summary>
    /// Explicit values keep the two sources at 0 and 1.
    /// </summary>
    SystemReference = 0x0000,
    LocalSource = 0x0001
  }
}
