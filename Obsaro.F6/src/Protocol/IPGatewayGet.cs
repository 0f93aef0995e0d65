/*
 * Extends the IP query with a gateway. The reply holds the address and mask read by IPGet, then
 * four gateway bytes, then 32 reserved bytes.
 */
using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class IPGatewayGet : IPGet
    {
        public IPAddress GatewayIPAddress;
   
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.IPGatewayGet; }
        }
      
        //--------------------------------------------------------------------------------------
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The base call must come first, because the address and mask come before the gateway
            // bytes in the reply.
            base.DeserializeResponse(oSerializer);
            GatewayIPAddress = ParseIPBytes(oSerializer.ByteDeserializeByteArray("GatewayIpAddress", 4));
            // These bytes are read only to move past them, and their content is discarded.
            oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
