/*
 * Sends the abort command with one boolean telling whether to turn off the battery; no reply
 * fields are parsed.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Protest abort.
  /// </summary>
  public class ProtestAbort : F6ProtocolBase
  {
    public bool TurnOffBattery;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.ProtestAbort; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed("TurnOffBattery", this.TurnOffBattery);
    }
  }
}
