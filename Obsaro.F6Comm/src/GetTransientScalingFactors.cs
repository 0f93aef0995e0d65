using System.Linq;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Reads the current and voltage scale factors and the FPGA id for one stream.
    /// </summary>
    public class GetTransientScalingFactors : F6ProtocolBase
    {
        public ushort StreamNumber;
        public ushort IScale;
        public ushort VScale;
        public ushort FPGAId;

        /// <summary>
        /// Returns the command number to execute this protocol.
        /// </summary>
        protected override EF6CommandNumber CommandNumber
        {
            get
            {
                return EF6CommandNumber.GetTransientScalingFactors;
            }
        }

        /// <summary>
        /// All messages sent to the test set can be altered in structure via these messages. Just specify the data types
        /// and they will be serialized for you in a network-byte-order friendly manner.
        /// </summary>
        /// <param name="oSerializer">The serializer the request is written to.</param>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The request is the stream number followed by 32 zero bytes.
            oSerializer.ByteSerializeAllNamed(
                "StreamNumber", StreamNumber,
                "Reserved", new byte[32]
                );
        }

        /// <summary>
        /// This method deserializes all responses back from the test set(s).
        /// </summary>
        /// <param name="oSerializer">The serializer the response is read from.</param>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // StreamNumber is overwritten with the value the instrument echoes back, and the 32
            // reserved bytes are then consumed.
            this.StreamNumber = oSerializer.ByteDeserializeUshort("StreamNumber");
            this.IScale = oSerializer.ByteDeserializeUshort("IScale");
            this.VScale = oSerializer.ByteDeserializeUshort("VScale");
            this.FPGAId = oSerializer.ByteDeserializeUshort("FPGAId");
            oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
