namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  ///   The supported instruments that drive logical names.
  /// </summary>
  public enum EInstruments : short
  {
    /// <summary>
    ///   The F2253.
    /// </summary>
    F2253 = 2253
  }
}
