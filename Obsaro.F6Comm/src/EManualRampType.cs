/*
 * Manual ramp kinds counted up from None = 0, so Frequency is 3.
 */
namespace Obsaro.F6.Protocol
{
  public enum EManualRampType
  {
    None = 0,
    Amplitude,
    Phase,
    Frequency
  }
}
