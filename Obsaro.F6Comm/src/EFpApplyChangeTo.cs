namespace Obsaro.F6.Protocol
{
  public enum EFpApplyChangeTo
  {
  	Amplitude = 0,

    Phase     = 1,

    Frequency = 2,

    // The names the control panel and the F6x import use; the panel's phase button sets Both.
    Magnitude = Amplitude,
    AMPLITUDE = Amplitude,
    Angle     = Phase,
    PHASE     = Phase,
    Both      = Phase,
    FREQUENCY = Frequency
  }
}
