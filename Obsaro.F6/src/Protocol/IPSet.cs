/*
 * Writes the IP address and subnet mask as raw address bytes, address first. Both fields must be
 * assigned before sending, and IPGatewaySet calls this method to start its own request.
 */
using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class IPSet : F6ProtocolBase
    {
        public IPAddress IPAddress;
        public IPAddress SubnetMask;
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.IPSet; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "IpAddress", IPAddress.GetAddressBytes(),
                "IpMask", SubnetMask.GetAddressBytes()
            );
        }
    }
}
