/*
 * Runs one request/response exchange over a channel. It serializes the request into memory, writes
 * it and reads the reply while holding a lock on the channel. It then deserializes the reply and
 * passes it to the channel's CheckResponse. m_bIsSerial is set first, so the subclass's
 * serialization and checksum arithmetic see the right transport.
 */
namespace Obsaro.F6.Protocol
{
   using System;
   using System.IO;
   using Util;
   using Infrastructure;
   using System.Net.Sockets;
   using Communications;

   public abstract class ProtocolBase : IByteSerializable
   {
      protected bool m_bIsSerial = false;
      protected int m_iExtraTimeout = 0;

      public abstract void ByteSerialize(ByteSerializer oSerializer);

      public abstract void ByteDeserialize(ByteSerializer oSerializer);

      public void Execute(FChannel oChannel)
      {
         m_bIsSerial = oChannel is FChannelSerial;

         MemoryStream oRequestStream = new MemoryStream();
         ByteSerializer oRequestSerializer = new ByteSerializer(oRequestStream, true);

         ByteSerialize(oRequestSerializer);
         byte[] abRequest = oRequestStream.ToArray();
         byte[] abResponse = null;
         int iExpectSize = -1;
         // Holding the channel lock keeps another exchange from interleaving its writes and reads
         // with this one.
         lock (oChannel)
         {
            // A socket gets one retry, so up to two writes; serial gets a single attempt.
            int iNoRetries = m_bIsSerial ? 0 : 1;

            // On a socket a write can be followed by two reads. The second read happens only when
            // the first returned data with an echo stripped. If that second read returns null, the
            // request is written again.
            int readTimeOut = m_bIsSerial ? 0 : 1;

            for (int i = iNoRetries; i >= 0; i--)
            {
               iExpectSize = oChannel.Write(abRequest);
               for (int j = readTimeOut; j >= 0; j--)
               {
                   bool bEchoStripped;
                   abResponse = oChannel.Read(out bEchoStripped, m_iExtraTimeout);
                   if (abResponse == null || !bEchoStripped)
                   {
                       // Only read again while an echo has been stripped from the response
                       break;
                   }
               }

               if (abResponse != null)
               {
                  break;
               }
            }
         }

		 if (abResponse == null)
		 {
            LogHelper.Throw(new System.TimeoutException(), this);
            return;
		 }

         ByteSerializer oResponseSerializer = new ByteSerializer(new MemoryStream(abResponse), true);
         ByteDeserialize(oResponseSerializer);
         oResponseSerializer.Indent();
		 // The size returned by the last Write is what the channel checks the response against.
		 oChannel.CheckResponse(oResponseSerializer, iExpectSize);
		 oResponseSerializer.Outdent();
		 oResponseSerializer.Newline();
		 oResponseSerializer.DeserializeDone();	// Do it last so if deserializing throws (it will) it still has a chance to log the exception
      }
   }
}
