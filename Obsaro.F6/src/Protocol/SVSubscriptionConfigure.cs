/*
 * Builds the command that configures sampled-value subscription: sample delay, packet format,
 * error handling, loss tolerance and a table of twelve stream/index pairs. These are written after
 * the command byte that F6ProtocolBase.ByteSerialize puts first. SVSourceMap is the fragment for
 * one table entry, and the response carries only reserved bytes.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /*
     * Subscription Packet Format used to configure SV subscription
     */
    public class SVSourceMap : ProtocolRequestFragment
    {
        public uint Stream;
        public uint Index;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                //
                "Stream", Stream,
                "Index", Index
                //
            );
        }
    }


    /*
     * SVSubscriptionConfigure command
     */
    public class SVSubscriptionConfigure : F6ProtocolBase
    {

        public uint SamplesToDelay;
        public ESVSubscriptionPacketFormat SvPacketFormat;
        public ESVSubscriptionErrorHandling SvErrorHandling;
        public uint PacketLossTolerance;
        /// <summary>
        /// Twelve entries, the same value as F6ProtocolBase.MAX_SOURCES; the whole array is
        /// written, so unused slots are sent too.
        /// </summary>
        public SVSourceMap[] SourceMap = new SVSourceMap[12];

        public SVSubscriptionConfigure()
        {
            // Fills every slot so a freshly built command has no null entries, each starting with
            // Stream and Index at zero.
            for (int ixMap = 0; ixMap < SourceMap.Length; ++ixMap)
            {
                SourceMap[ixMap] = new SVSourceMap();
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
            // The order here is the wire order, ending with 32 zero bytes for the reserved area.
            oSerializer.ByteSerializeAllNamed(
                //
                "SamplesToDelay", SamplesToDelay,
                "SvPacketFormat", SvPacketFormat,
                "SvErrorHandling", SvErrorHandling,
                "PacketLossTolerance", PacketLossTolerance,
                "SourceMap", SourceMap,
                "Reserved", new byte[32]
                //
            );
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // Reads and discards the 32 reserved bytes so the parser reaches the trailing checks
            // at the right position.
            oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }

    }
}
