/*
 * Battery switch state values; Inherit (2) is the only one neither off nor on.
 */
namespace Obsaro.F6.Protocol
{
  public enum EBatteryState
  {
    Off = 0,
    On = 1,
    Inherit = 2
  }
}
