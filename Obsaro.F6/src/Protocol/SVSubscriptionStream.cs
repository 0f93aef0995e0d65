/*
 * Builds the command that describes one subscribed sampled-value stream. It carries the stream
 * number, primary and secondary voltage and current scales, the SV identifier with its length, and
 * a six-byte MAC. The request ends with reserved bytes, and the response contains only reserved
 * bytes.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{

    /*
     * SVSubcriptionStream command
     */
    public class SVSubscriptionStream : F6ProtocolBase
    {
        public ushort StreamNumber;
        public uint VoltScalePrimary;
        public uint VoltScaleSecondary;
        public uint CurrentScalePrimary;
        public uint CurrentScaleSecondary;
        /// <summary>
        /// Sent as given and not derived from SvId, so the caller must keep it consistent with the
        /// identifier.
        /// </summary>
        public ushort SvIdLength;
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
            // SvId is padded to 34 bytes, and SvMAC is written as its six bytes.
            oSerializer.ByteSerializeAllNamed(
                //
                "StreamNumber", StreamNumber,
                "VoltScalePrimary", VoltScalePrimary,
                "VoltScaleSecondary", VoltScaleSecondary,
                "CurrentScalePrimary", CurrentScalePrimary,
                "CurrentScaleSecondary", CurrentScaleSecondary,
                "SvIdLength", SvIdLength,
                "SvId", oSerializer.PadString(SvId, 34),
                "SvMac", SvMAC,
                "Reserved", new byte[32]
                //
            );
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // Only the 32 reserved bytes are expected back, and they are consumed without being
            // kept.
            oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
