/*
 * Enhanced rating states, implicitly numbered: OK is 0 and CoolDown is 1.
 */
namespace Obsaro.F6.Protocol
{
  public enum EEnhancedRatingState
  {
    OK,
    CoolDown,
  }
}
