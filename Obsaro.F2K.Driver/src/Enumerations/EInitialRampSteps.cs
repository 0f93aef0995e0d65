namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the step at which the ramp begins.
  /// </summary>
  internal enum EInitialRampSteps
    : short
  {
    /// <summary>
    /// Explicit values keep these steps at 0 and 1 whatever the member order.
    /// </summary>
    StartWithAmplitude = 0x0000,
    StartWithWaitingStepLength = 0x0001
  }
}
