namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Sense of External Sequence Input Activation
  /// </summary>
  public enum EFPInputSense
  {
    /// <summary>
    /// Sense of External Sequence Input Activation = Contact difference (Open to Close)
    /// </summary>
    OpenClose     = 0,
    /// <summary>
    /// Sense of External Sequence Input Activation Close to Open
    /// </summary>
    CloseOpen    = 1,

    // The calibration's names.
    eINPUT_SENSE_NORMALLY_OPEN = OpenClose,
    eINPUT_SENSE_NORMALLY_CLOSED = CloseOpen
  }
}
