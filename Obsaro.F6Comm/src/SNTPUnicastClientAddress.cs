/*
 * Sends the primary and secondary SNTP unicast client addresses with their subnet masks, then
 * reads a two-byte error and 32 reserved bytes. It derives directly from F6ProtocolBase, so no
 * base request fields come before these.
 */
namespace Obsaro.F6.Protocol
{
   using System.Net;
   using Obsaro.Util;
   using System.Net.Sockets;
   using Obsaro.Communications;

   public class SNTPUnicastClientAddress : F6ProtocolBase
   {

      #region IObsaroProtocol Members

      public IPAddress PrimaryIP ;
      public IPAddress PrimarySubnetMask ;
      public IPAddress SecondaryIP ;
      public IPAddress SecondarySubnetMask ;
      public ushort Error;

	   protected override EF6CommandNumber CommandNumber { 
		   get { 
			   return EF6CommandNumber.SNTPUnicastClientAddress; 
		   }
	   }

      protected override void SerializeRequest(ByteSerializer oSerializer)
      {
         // Each address is written as its GetAddressBytes result: 4 bytes for IPv4, 16 for IPv6.
         // The request length therefore depends on the address family, and all four fields must be
         // set beforehand.
         oSerializer.ByteSerializeAllNamed(
            "PrimaryIP", PrimaryIP.GetAddressBytes(),
            "PrimarySubnetMask", PrimarySubnetMask.GetAddressBytes(), 
            "SecondaryIP", SecondaryIP.GetAddressBytes(),
            "SecondarySubnetMask", SecondarySubnetMask.GetAddressBytes(), 
            "Reserved", new byte[32]);
      }

      protected override void DeserializeResponse(ByteSerializer oSerializer)
      {
         Error = oSerializer.ByteDeserializeUshort("Error");
	     oSerializer.ByteDeserializeByteArray("Reserved", 32);
      }

      #endregion
}

}
