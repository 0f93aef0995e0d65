using System.Net;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// IP Get protocol... Reads IP stuff from test set.
  /// </summary>
  public class IPGet : F6ProtocolBase
  {
    /// <summary>
    /// Gets the IP Address.
    /// </summary>
    public IPAddress IPAddress;

    /// <summary>
    /// Gets the subnet mask.
    /// </summary>
    public IPAddress SubnetMask;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.IPGet; }
    }

    /// <summary>
    /// Each address is exactly 4 bytes, so only IPv4 values are read; the mask follows the address.
    /// </summary>
    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.IPAddress = ParseIPBytes(oSerializer.ByteDeserializeByteArray("IpAddress", 4));
      this.SubnetMask = ParseIPBytes(oSerializer.ByteDeserializeByteArray("IpMask", 4));
    }
  }
}
