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
  }
}
