namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the encountered limits during a search.
  /// </summary>
  internal enum EEndSearch : short
  {
    /// <summary>
    /// Explicit values keep the two limits at 0 and 1.
    /// </summary>
    HighSearchAmplitude = 0x0000,
    LowSearchAmplitude = 0x0001
  }
}
