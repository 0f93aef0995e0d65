/*
 * Queries the network settings. The reply is two four-byte blocks, address then mask, and
 * ParseIPBytes turns each into an IPAddress. IPGatewayGet reuses this reading and continues after
 * it.
 */
using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class IPGet : F6ProtocolBase
    {
        public IPAddress IPAddress;
        public IPAddress SubnetMask;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.IPGet; }
        }

        //--------------------------------------------------------------------------------------
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            IPAddress = ParseIPBytes(oSerializer.ByteDeserializeByteArray("IpAddress", 4));
            SubnetMask = ParseIPBytes(oSerializer.ByteDeserializeByteArray("IpMask", 4));
        }
    }
}
