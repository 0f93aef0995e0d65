/*
 * Extends the IP write by appending the gateway address bytes and 32 zero reserved bytes after the
 * base address and mask. It reads back only a 32-byte reserved block.
 */
using System.Net;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  public class IPGatewaySet : IPSet
  {
    /// <summary>
    /// Sets the default gateway IP Address.
    /// </summary>
    public IPAddress GatewayIPAddress;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.IPGatewaySet; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      base.SerializeRequest(oSerializer);
      // GatewayIPAddress must be non-null before serializing, or GetAddressBytes cannot be called.
      oSerializer.ByteSerializeAllNamed(
        "GatewayIpAddress", this.GatewayIPAddress.GetAddressBytes(),
        "Reserved", new byte[32]  //reserved.
        );
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      oSerializer.ByteDeserializeByteArray("Reserved", 32);
    }
  }
}
