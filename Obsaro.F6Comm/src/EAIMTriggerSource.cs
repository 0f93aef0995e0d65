/*
 * Numbers the five ways an AIM recording can be triggered, 0 to 4.
 */
namespace Obsaro.F6.Protocol
{
  public enum EAIMTriggerSource
  {
    AlwaysOn = 0,

    OnStateEntry = 1,

    OnTransition = 2,

    OnSourceLevel = 3,

    OnAnalogLevel = 4
  }
}
