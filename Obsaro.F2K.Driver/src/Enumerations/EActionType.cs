namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the quantities an action can change.
  /// </summary>
  internal enum EActionType : short
  {
    Current = 0x0,
    Voltage = 0x1,
    Phase = 0x2,
    Frequency = 0x3,
    Amplitude = Current,
    /// <summary>
    /// Unknown is set apart at 99, away from the sequential codes 0 to 3.
    /// </summary>
    Unknown = 99
  }
}
