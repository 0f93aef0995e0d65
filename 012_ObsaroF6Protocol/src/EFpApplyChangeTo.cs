namespace Obsaro.F6.Protocol
{
  public enum EFpApplyChangeTo
  {
  	Amplitude = 0,

    Phase     = 1,

    Frequency = 2
  }
}
