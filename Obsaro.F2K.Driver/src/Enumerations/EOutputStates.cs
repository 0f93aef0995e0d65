namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the output states of the F2253
  /// When placed On, the instrument begins the test defined in SCR file
  /// </summary>
  internal enum EOutputStates : short
  {
    /// <summary>
    /// Turns the F2253 ON. When turned ON, the F2253 begins the test that is defined in the SCR file.
    /// </summary>
    On = 0,
    /// <summary>
    /// Turns the F2253 OFF.
    /// </summary>
    Off
  }
}
