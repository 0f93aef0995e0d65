/*
 * Extends IPSet so the request carries the address and mask first, through the base call, then the
 * gateway bytes and a block of 32 zero bytes.
 */
using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class IPGatewaySet : IPSet
    {
        public IPAddress GatewayIPAddress;
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.IPGatewaySet; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            base.SerializeRequest(oSerializer);
            // GatewayIPAddress must be assigned before sending. GetAddressBytes gives 4 bytes for
            // IPv4 and 16 for IPv6.
            oSerializer.ByteSerializeAllNamed(
                "GatewayIpAddress", GatewayIPAddress.GetAddressBytes(),
                "Reserved", new byte[32]
            );
        }

        protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
        {
            // Only the 32-byte reserved block is read back, and the base reply handling is not
            // called.
            oSerializer.ByteDeserializeByteArray("Reserved", 32);   
        }
    }
}
