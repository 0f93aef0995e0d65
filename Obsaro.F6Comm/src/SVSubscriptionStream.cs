/*
 * Builds the request that configures one subscribed sampled-value stream. The request carries a
 * stream number, four voltage and current scale words, an id length, the id padded to 34 bytes, a
 * MAC and 32 reserved bytes. The base class writes all of this after the command byte. The reply
 * carries only reserved bytes.
 */
using System;

namespace Obsaro.F6.Protocol
{
   using Obsaro.Util;
   using System.Net.Sockets;
   using Obsaro.Communications;

   public class SVSubscriptionStream : F6ProtocolBase
   {

      public UInt16 StreamNumber = 0;
      public UInt32 VoltScalePrimary = 0;
      public UInt32 VoltScaleSecondary = 0;
      public UInt32 CurrentScalePrimary = 0;
      public UInt32 CurrentScaleSecondary = 0;
      public UInt16 SvIdLength = 0;
      public string SvId;
      public byte[] SvMAC = new byte[6];

      protected override EF6CommandNumber CommandNumber
      {
         get
         {
            return EF6CommandNumber.SVSubscriptionStream;
         }
      }

      protected override void SerializeRequest(ByteSerializer oSerializer)
      {
         // SvIdLength is sent as set and is not derived from SvId, so the two must be kept in step
         // by the caller.
         oSerializer.ByteSerializeAllNamed(
             "StreamNumber", StreamNumber,
             "VoltScalePrimary", VoltScalePrimary,
             "VoltScaleSecondary", VoltScaleSecondary,
             "CurrentScalePrimary", CurrentScalePrimary,
             "CurrentScaleSecondary", CurrentScaleSecondary,
             "SvIdLength", SvIdLength,
             "SvId", oSerializer.PadString(SvId,34),
             "SvMac", this.SvMAC,
             "Reserved", new byte[32]);
      }

      protected override void DeserializeResponse(ByteSerializer oSerializer)
      {
         // The 32 reserved bytes are read and dropped, so a failed reply shows up only through the
         // error flag that the base class checks.
         oSerializer.ByteDeserializeByteArray("Reserved", 32);
      }
   }
}
