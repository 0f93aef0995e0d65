/*
 * Frames every F6 command. A request is the command number byte followed by whatever
 * SerializeRequest writes. A response is read as an error byte and an echoed command number, then
 * the subclass's fields, but only when the echo matches. Subclasses supply CommandNumber and
 * override the two hooks, while the sealed methods fix the framing around them. The mismatch and
 * error-flag checks run only after all reading and the Outdent are done.
 */
namespace Obsaro.F6.Protocol
{
   using System.Net;
   using System.IO;
   using Obsaro.Util;
   using System.Net.Sockets;
   using Obsaro.Communications;

   public abstract class F6ProtocolBase: ProtocolBase
   {
      public const int CURRENT_PROTOCOL_REVISION = 2;
      public const int MAX_SOURCES = 12;      
      public const int MAX_SV_SOURCES = 36;

      protected abstract EF6CommandNumber CommandNumber { get; }

      protected virtual void SerializeRequest(ByteSerializer oSerializer)
      {

      }

      protected virtual void DeserializeResponse(ByteSerializer oSerializer)
      {

      }

      protected virtual bool HasExtraResponseBytes
      {
         get
         {
            return false;
         }
      }


      public override sealed void ByteSerialize(ByteSerializer oSerializer)
      {
         // The runtime subclass name, not "F6ProtocolBase", labels the command byte.
         oSerializer.ByteSerialize(this.GetType().Name, (byte)CommandNumber);
		 oSerializer.Indent();
         SerializeRequest(oSerializer);
		 oSerializer.Outdent();
      }



      public override sealed void ByteDeserialize(ByteSerializer oSerializer)
      {
         int iError = oSerializer.ByteDeserializeByte("Error");
		 oSerializer.Indent();
         byte byCommandNumber = oSerializer.ByteDeserializeByte("Command");
         // Only the top bit of the first byte is tested. For example, 0x81 sets the flag and 0x01
         // does not.
         bool bError = (iError & 0x80) != 0;

         EF6CommandNumber eCommandNumber = (EF6CommandNumber)byCommandNumber;
         if (eCommandNumber == CommandNumber)	// Don't parse the data if the command number doesn't match - the checksum will likely be questionable
         {
            DeserializeResponse(oSerializer);
         }
         if (HasExtraResponseBytes) // Got back more bytes than actually in response - ignore them
         {
            IgnoreExtraResponseBytes(oSerializer);
         }

		 oSerializer.Outdent();
         // throw after the command parse so the protocol base class has a chance to validate the command number
         if (eCommandNumber != CommandNumber)
		 {
			throw new ProtocolException(string.Format("Response command mismatch: received {0}, expected {1}", eCommandNumber, CommandNumber));
		 }

         // GetSystemErrors and ClearSystemErrors are exempt, so those commands return normally
         // even while the error flag is set.
         if (bError && CommandNumber != EF6CommandNumber.GetSystemErrors && CommandNumber != EF6CommandNumber.ClearSystemErrors)
         {
            throw new SystemErrorException();
         }
      }


      /// <summary>
      /// Counts the bytes left in the stream minus the trailing checksum: 1 byte on serial, 4 on a
      /// socket. For example, length 50 and position 40 on a socket gives 6. It relies on
      /// m_bIsSerial, which Execute sets before deserializing.
      /// </summary>
      protected int RemainingResponseBytes(ByteSerializer oSerializer)
      {
         return (int)(oSerializer.Stream.Length - oSerializer.Stream.Position) - (m_bIsSerial ? 1 : 4);	// need to clip the serial or sock checksum at the end
      }

      protected void IgnoreExtraResponseBytes(ByteSerializer oSerializer)
      {
         int iRemaining = RemainingResponseBytes(oSerializer);

         // A result of zero or less means only the checksum is left, so nothing is read.
         if (iRemaining > 0)
         {
            oSerializer.ByteDeserializeByteArray("Extra Data", iRemaining);
         }
      }


      protected IPAddress ParseIPBytes(byte [] abData)
      {
	      // Each of the first four bytes becomes one decimal octet. The array needs at least four
	      // elements, and any extra bytes are ignored.
	      string sAddress = string.Format("{0}.{1}.{2}.{3}", abData[0], abData[1], abData[2], abData[3]);
	      return IPAddress.Parse(sAddress);
      }
   }
}
