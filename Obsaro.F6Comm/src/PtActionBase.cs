namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Protest action base.
  /// </summary>
  public abstract class PtActionBase : ProtocolRequestFragment
  {
  }
}
