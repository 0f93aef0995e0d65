/*
 * Extends the IP read: the base reply fields, address and subnet mask, come first, then four
 * gateway address bytes, then 32 reserved bytes that are read and discarded.
 */
using System.Net;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  public class IPGatewayGet : IPGet
  {
    /// <summary>
    /// Gets the default gateway IP Address.
    /// </summary>
    public IPAddress GatewayIPAddress;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.IPGatewayGet; }
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      base.DeserializeResponse(oSerializer);
      this.GatewayIPAddress = ParseIPBytes(oSerializer.ByteDeserializeByteArray("GatewayIpAddress", 4));
      oSerializer.ByteDeserializeByteArray("Reserved", 32);
    }
  }
}
