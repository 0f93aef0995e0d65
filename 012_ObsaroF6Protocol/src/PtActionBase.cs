namespace Obsaro.F6.Protocol
{
  using Obsaro.Core;

  /// <summary>
  /// Protest action base.
  /// </summary>
  public abstract class PtActionBase : ProtocolRequestFragment
  {
  }
}
