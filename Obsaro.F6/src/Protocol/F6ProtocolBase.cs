using System;
using System.IO;
using System.Net;

using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.Communications;

namespace Obsaro.F6.Protocol
{
    /*
     * System errors are somewhat special, because if one occurs, the software should check
     * the error log and report the specific error(s) encountered. By subclassing
     * ProtocolException, they will tend to be rolled in with all of the other protocol errors.
     */
    public class SystemErrorException : ProtocolException
    {
        public SystemErrorException()
            : base("System Error")
        {
        }
    }

    /*
     * Class to serialize basic command-response style requests.
     */
    public abstract class ProtocolBase : IByteSerializable
    {
        protected bool m_bIsSerial;
        protected int m_iExtraTimeout;

        // Note: Must be implemented by subclasses
        public abstract void ByteSerialize(ByteSerializer oSerializer);

        // Note: Must be implemented by subclasses
        public abstract void ByteDeserialize(ByteSerializer oSerializer);

        /*
         * Execute Old-Style Command
         */
        public void Execute(FChannel oChannel)
        {
            // Decides both the retry counts below and how many trailer bytes
            // RemainingResponseBytes leaves unread, so it must be set before any serialize or
            // deserialize step.
            m_bIsSerial = oChannel is FChannelSerial;

            // Serialize Request into byte array
            //
            MemoryStream oRequestStream = new MemoryStream();
            // The whole request is built in memory first so each retry writes exactly the same
            // bytes.
            this.ByteSerialize(new ByteSerializer(oRequestStream));
            byte[] abRequest = oRequestStream.ToArray();

            byte[] abResponse = null;
            // Stays -1 only if no write happens; otherwise it holds the id of the last write,
            // which CheckResponse is given to match against.
            int iReqId = -1;

            // We don't moderate access to the channel, that is done by the caller
            lock (oChannel)
            {
                // We use this to double the timeout just in case there is an extra packet
                // Note that we don't care, we are really just interested in the specific sequence
                int iTimeoutCount = m_bIsSerial ? 0 : 1;

                // Post-decrement runs the body iTimeoutCount + 1 times: once on serial, twice on
                // network links.
                for (int ixAttempt = iTimeoutCount; ixAttempt-- >= 0; )
                {
                    // Each retry writes the request again and takes a new request id, so the
                    // response is checked against the latest write.
                    iReqId = oChannel.Write(abRequest);

                    // Support double count timeout
                    for (int ixTimeout = iTimeoutCount; ixTimeout-- >= 0; )
                    {
                        // Expect a response.
                        bool bHasExtra;
                        // The inner loop runs the same number of times as the outer one, so a
                        // network request can wait up to two read timeouts per write.
                        abResponse = oChannel.Read(out bHasExtra, m_iExtraTimeout);

                        // Successful if we have a response and an empty extra queue
                        if (abResponse == null || !bHasExtra)
                        {
                            // A timeout or a clean read with nothing queued behind it ends the
                            // wait; a read with extra data queued is dropped and read again.
                            break;
                        }
                    }

                    // If response is null after the last attempt, we have a timeout
                    if (abResponse != null)
                    {
                        // Any non-null response ends the retries, even if it was the last read
                        // with extra data still queued.
                        break;
                    }
                }
            }

            if (abResponse == null)
            {
                // Reached only when every attempt timed out; nothing is deserialized in that case.
                LogHelper.Throw(new TimeoutException(), this);
            }

            // Deserialize Response
            //
            ByteSerializer oResponseParser = new ByteSerializer(new MemoryStream(abResponse));
            // Command-specific fields are parsed before the channel checks its own framing on the
            // rest of the stream.
            this.ByteDeserialize(oResponseParser);

            oResponseParser.Indent();
            oChannel.CheckResponse(oResponseParser, iReqId);
            oResponseParser.Outdent();
            oResponseParser.Newline();

            // Runs only after every expected byte, including the channel trailer, has been
            // consumed.
            oResponseParser.DeserializeDone();
        }
    }

    /*
     * Base class for F6 Protests.
     */
    public abstract class F6ProtocolBase : ProtocolBase
    {
        public const int CURRENT_PROTOCOL_REVISION = 2;
        public const int MAX_SOURCES = 12;
        /// <summary>
        /// Three SV sources per source, so 12 * 3 = 36.
        /// </summary>
        public const int MAX_SV_SOURCES = MAX_SOURCES * 3;

        // Define abstract command number to support generic base serialize methods
        protected abstract EF6CommandNumber CommandNumber
        {
            get;
        }

        // Define protected overrideable to serialize the request part of the command
        protected virtual void SerializeRequest(ByteSerializer oSerializer)
        {
        }

        // Define protected overrideable to deserialize the response part of the command
        protected virtual void DeserializeResponse(ByteSerializer oSerializer)
        {
        }

        // Define protected overrideable to allow any Response to support zero-terminated data that extends
        // beyond its fixed size. (in an effort to support simultaneous protocols)
        protected virtual bool HasExtraResponseBytes
        {
            get
            {
                return false;
            }
        }

        // Serialize the basic Command Format for both serial and UDP:
        public sealed override void ByteSerialize(ByteSerializer oSerializer)
        {
            // The wire command byte always comes first, ahead of any request body.
            oSerializer.ByteSerialize(GetType().Name, (byte)CommandNumber);
            oSerializer.Indent();
            SerializeRequest(oSerializer);
            oSerializer.Outdent();
        }

        // Deserialize the basic Response format
        public sealed override void ByteDeserialize(ByteSerializer oSerializer)
        {
            // Bit 7 of the first response byte flags pending system errors.
            int bError = oSerializer.ByteDeserializeByte("Error");

            oSerializer.Indent();
            byte eCommand_x = oSerializer.ByteDeserializeByte("Command");
            bool hasErrors = ((bError & 0x80) != 0);
            EF6CommandNumber eCommand = (EF6CommandNumber)eCommand_x;
            // The body is parsed only on a matching command, but the mismatch is thrown after
            // Outdent so the serializer indentation stays balanced.
            if (eCommand == this.CommandNumber)
            {
                DeserializeResponse(oSerializer);
            }
            if (HasExtraResponseBytes)
            {
                // Reads whatever the fixed body left over, so the channel check that follows
                // starts at the trailer.
                IgnoreExtraResponseBytes(oSerializer);
            }
            oSerializer.Outdent();

            if (eCommand != this.CommandNumber)
            {
                throw new ProtocolException(string.Format("Response command mismatch: received {0}, expected {1}", eCommand, CommandNumber));
            }
            // The two error-log commands are exempt; otherwise an error flag would stop the log
            // from ever being read or cleared.
            if (hasErrors && CommandNumber != EF6CommandNumber.GetSystemErrors && CommandNumber != EF6CommandNumber.ClearSystemErrors)
            {
                throw new SystemErrorException();
            }
        }

        // Compute number of remaining bytes in response. CRC and terminator account for over-subtracting 
        // the last few when reading the whole array in.
        protected int RemainingResponseBytes(ByteSerializer oSerializer)
        {
            // Leaves 1 trailer byte on serial and 4 on network links. For example, 20 bytes left
            // on a network link gives 16 bytes of data.
            return (int)(oSerializer.Stream.Length - oSerializer.Stream.Position) - (this.m_bIsSerial ? 1 : 4);
        }

        protected void IgnoreExtraResponseBytes(ByteSerializer oSerializer)
        {
            int iRemain = RemainingResponseBytes(oSerializer);
            if (iRemain > 0)
            {
                // Skipped when the count is zero or negative, so short responses don't underflow.
                oSerializer.ByteDeserializeByteArray("Extra Data", iRemain);
            }
        }

        protected IPAddress ParseIPBytes(byte[] abData)
        {
            // Needs at least four bytes; only the first four are used, in dotted order.
            return IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", abData[0], abData[1], abData[2], abData[3]));
        }
    }

}
