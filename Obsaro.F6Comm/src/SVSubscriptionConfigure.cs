/*
 * Configures a sampled value subscription. The request carries a delay, a packet format, error
 * handling, a loss tolerance and a fixed table of source map entries, followed by 32 reserved
 * bytes. The response body is only 32 reserved bytes.
 */
using System;

namespace Obsaro.F6.Protocol
{
   using Util;
   using System.Net.Sockets;
   using Communications;
   using Obsaro.Util;

   public class SVSubscriptionConfigure : F6ProtocolBase
   {
      public UInt32 SamplesToDelay = 0;
      public ESVSubscriptionPacketFormat SvPacketFormat = 0;
      public ESVSubscriptionErrorHandling SvErrorHandling = 0;
      public UInt32 PacketLossTolerance = 0;
      /// <summary>
      /// Sized by MAX_SOURCES (12), not MAX_SV_SOURCES, so the request always carries 12 entries.
      /// </summary>
      public SVSourceMap[] SourceMap = new SVSourceMap[MAX_SOURCES];

      public SVSubscriptionConfigure()
      {
         // Filling every slot means unused entries serialize as zero stream and index rather than
         // being left null.
         for (int i = 0; i < SourceMap.Length; i++)
         {
            SourceMap[i] = new SVSourceMap();
         }
      }

      protected override EF6CommandNumber CommandNumber
      {
         get
         {
            return EF6CommandNumber.SVSubscriptionConfigure;
         }
      }

      protected override void SerializeRequest(ByteSerializer oSerializer)
      {
         // The argument order here is the wire order. SourceMap is written entry by entry, each as
         // its own Stream/Index pair.
         oSerializer.ByteSerializeAllNamed(
            "SamplesToDelay", SamplesToDelay,
            "SvPacketFormat", SvPacketFormat,
            "SvErrorHandling", SvErrorHandling,
            "PacketLossTolerance", PacketLossTolerance,
            "SourceMap", SourceMap,
            "Reserved", new byte[32]);
      }

      protected override void DeserializeResponse(ByteSerializer oSerializer)
      {
         oSerializer.ByteDeserializeByteArray("Reserved", 32);
      }
   }
}
