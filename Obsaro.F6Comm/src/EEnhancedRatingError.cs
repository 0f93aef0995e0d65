/*
 * Result codes for an enhanced rating request: OK is 0 and NoResponseFromSlave is 1.
 */
namespace Obsaro.F6.Protocol
{
  public enum EEnhancedRatingError
  {
    OK,
    NoResponseFromSlave,
  }
}
