namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Unit conversions for the test set, which counts time in microseconds and frequency in
  /// micro-hertz.
  /// </summary>
  public static class HardwareConstants
  {
    public const double CONV_S_TO_US = 1e6;
    public const double CONV_HZ_TO_UHZ = 1e6;
  }
}
