/*
 * Meter modes implicitly numbered from None = 0 to CounterDirect = 7, so their order sets each
 * value.
 */
namespace Obsaro.F6.Protocol
{
  public enum EMeterMode
  {
    None,
    Voltage,
    Current,
    UnipolarPDM,
    UnipolarPWM,
    BipolarPWM,
    ActivePhase,
    CounterDirect,
  }
}
