namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Logical Name States, On or Off
  /// </summary>
  internal enum ESourceStates : short
  {
    /// <summary>
    ///   Turns on the instrument.
    /// </summary>
    On = 0,
    /// <summary>
    ///   Turns off the instrument.
    /// </summary>
    Off,
    /// <summary>
    /// Enabled has no explicit value, so it takes 2 by counting on from Off.
    /// </summary>
    Enabled
  }
}
