/*
 * Numbers the three battery amplitude settings 0 to 2, with 3 for Inherit and -1 for Invalid.
 */
namespace Obsaro.F6.Protocol
{
  public enum EBatteryAmplitude
  {
  	Volts48 = 0,
    Volts125 = 1,
    Volts250 = 2,
    Inherit = 3,
    Invalid = -1,

    // The calibration's names.
    Amp48 = Volts48,
    Amp125 = Volts125,
    Amp250 = Volts250
  }
}
