/*
 * Sends the primary and secondary SNTP unicast client addresses with their subnet masks, followed
 * by 32 zero bytes. It reads back a 16-bit error code and 32 reserved bytes.
 */
using System;
using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class SNTPUnicastClientAddress : F6ProtocolBase
    {
		public IPAddress PrimaryIP;
		public IPAddress PrimarySubnetMask;
		public IPAddress SecondaryIP;
		public IPAddress SecondarySubnetMask;

        public UInt16 Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SNTPUnicastClientAddress; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // All four IPAddress fields must be set, since GetAddressBytes is called on each; an
            // IPv4 address yields 4 bytes and an IPv6 address 16, which changes the request
            // length.
            oSerializer.ByteSerializeAllNamed(new Object[]
													{"PrimaryIP" ,           PrimaryIP.GetAddressBytes(),
                                                    "PrimarySubnetMask",     PrimarySubnetMask.GetAddressBytes(),
													"SecondaryIP",           SecondaryIP.GetAddressBytes(),
													"SecondarySubnetMask",   SecondarySubnetMask.GetAddressBytes(),

                                                    "Reserved",         new byte[32]
                                                });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeUshort("Error");

			oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
