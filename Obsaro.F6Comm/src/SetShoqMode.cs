/*
 * Sends the maximum number of harmonics to extract, then replaces MaxNumShoqedHarm with the value
 * in the reply, so the field shows the returned value after the exchange.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  public class SetShoqMode : F6ProtocolBase
  {
    /// <summary>
    /// The number of harmonics that will be extracted.
    /// </summary>
    public int MaxNumShoqedHarm;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.SetShoqMode; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed("MaxNumShoqedHarm", this.MaxNumShoqedHarm);
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.MaxNumShoqedHarm = oSerializer.ByteDeserializeInt("MaxNumShoqedHarm");
    }
  }
}
