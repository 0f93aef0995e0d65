/*
 * Sends EchoData padded to 16 characters and reads a 16-character string from the reply, throwing
 * ProtocolException when that string does not equal EchoData.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Echo test.
  /// </summary>
  public class EchoTest : F6ProtocolBase
  {
    public string EchoData;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.EchoTest; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      // The request field is always 16 characters wide, whatever the length of EchoData.
      oSerializer.ByteSerializeAllNamed("EchoData", oSerializer.PadString(this.EchoData, 16));
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      if (!oSerializer.ByteDeserializeString("ResponseData", 16).Equals(this.EchoData))
      {
        throw new ProtocolException("Echo data mismatch");
      }
    }
  }
}
