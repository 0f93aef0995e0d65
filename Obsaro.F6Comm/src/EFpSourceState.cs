namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// This flag determines if sources are applied when configured and enabled.
  /// </summary>
  public enum EFpSourceState
  {
    Off     = 0,
    On      = 1,
    Enable  = 2,

    // The calibration's names.
    eFP_SOURCE_IS_ON = On,
    eFP_SOURCE_IS_OFF = Off,
    eOn = On
  }
}
