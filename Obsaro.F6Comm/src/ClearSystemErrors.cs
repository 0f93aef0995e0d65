/*
 * Issues the clear-system-errors command, adding no request fields and no response parsing of its
 * own.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Clear system errors.
  /// </summary>
  public class ClearSystemErrors : F6ProtocolBase
  {
    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.ClearSystemErrors; }
    }
  }
}
