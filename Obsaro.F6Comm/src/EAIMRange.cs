/*
 * Numbers the four AIM input ranges 0 to 3; each alias shares its value, and -1 marks none.
 */
namespace Obsaro.F6.Protocol
{
  public enum EAIMRange
  {
    MV250 = 0,
    V2dot5 = 1,
    V25 = 2,
    V250 = 3,

    // The calibration's names.
    _p25 = MV250,
    _2p5 = V2dot5,
    _25 = V25,
    _250 = V250,
    _invalidrange = -1
  }
}
