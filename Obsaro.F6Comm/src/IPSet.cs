using System.Net;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// sets the IP and subnet stuff.
  /// </summary>
  public class IPSet : F6ProtocolBase
  {
    /// <summary>
    /// sets the IP address.
    /// </summary>
    public IPAddress IPAddress;

    /// <summary>
    /// Sets the subnet mask.
    /// </summary>
    public IPAddress SubnetMask;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.IPSet; }
    }

    /// <summary>
    /// GetAddressBytes yields 16 bytes for IPv6, which would not fit the 4-byte fields, so both
    /// values must be IPv4 and non-null.
    /// </summary>
    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed(
        "IpAddress", this.IPAddress.GetAddressBytes(),
        "IpMask", this.SubnetMask.GetAddressBytes()
        );
    }
  }
}
