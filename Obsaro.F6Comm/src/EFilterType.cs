namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Low Pass enable flag type.
  /// </summary>
  public enum EFilterType
  {
    /// <summary>
    /// Low Pass filtering is disabled.
    /// </summary>
  	None    = 0,
    /// <summary>
    /// Low Pass filtering is enabled.
    /// </summary>
  	LowPass = 1,
  }
}
