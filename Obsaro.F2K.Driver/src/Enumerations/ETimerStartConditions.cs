namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the method by which a timer can be started
  /// </summary>
  internal enum ETimerStartConditions : short
  {
    /// <summary>
    /// Anytime the source is going on
    /// </summary>
    SourceGoingOn = 0,
    /// <summary>
    /// Anytime the source is going off
    /// </summary>
    SourceGoingOff = 1,
    /// <summary>
    /// Next local zero
    /// </summary>
    NextLocalZero = 2,
    /// <summary>
    /// Frequency step (used in units)
    /// </summary>
    FrequencyStep = 3,
    /// <summary>
    /// Next zero of reference frequency
    /// </summary>
    NextReferenceZero = 4,
    /// <summary>
    /// Internal clock
    /// </summary>
    NextGeneralPurposeInterrupt = 5
  }
}
