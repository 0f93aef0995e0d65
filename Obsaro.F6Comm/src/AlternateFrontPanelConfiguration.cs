/*
 * Extends the front panel configuration request with a low-level output flag written after the
 * base request fields. It reads a two-byte device error after the base response fields. Both
 * directions end with a 32-byte reserved block.
 */
namespace Obsaro.F6.Protocol
{
   using Obsaro.Util;
   using System.Net.Sockets;
   using Obsaro.Communications;

   public class AlternateFrontPanelConfiguration : FrontPanelConfiguration
   {

      #region IObsaroProtocol Members
      public bool LowLevelOutputMode;
      public ushort FpError;

	   protected override EF6CommandNumber CommandNumber { 
		   get { 
			   return EF6CommandNumber.AlternateFrontPanelConfigure; 
		   }
	   }

      /// <summary>
      /// The base fields must be written first so the flag and reserved block follow them on the
      /// wire. The flag goes out as one byte: 1 for true, 0 for false.
      /// </summary>
      protected override void SerializeRequest(ByteSerializer oSerializer)
      {
         base.SerializeRequest(oSerializer);

		   oSerializer.ByteSerializeAllNamed(
                    "LowLevelOutputMode", (byte) (LowLevelOutputMode ? 1 : 0),
                    "Reserved", new byte[32]);
      }

      protected override void DeserializeResponse(ByteSerializer oSerializer)
      {
         // Mirrors the request order: base response fields, then the error, then 32 reserved bytes
         // that are read and discarded.
         base.DeserializeResponse(oSerializer);
		   FpError = oSerializer.ByteDeserializeUshort("Error");
		   oSerializer.ByteDeserializeByteArray("Reserved", 32);
      }

      #endregion
}

}
