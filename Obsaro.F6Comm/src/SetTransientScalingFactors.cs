using System.Linq;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Sets the current and voltage scale factors for one stream, followed by 32 zero bytes.
    /// </summary>
    public class SetTransientScalingFactors : F6ProtocolBase
    {
        public ushort StreamNumber;
        public ushort IScale;
        public ushort VScale;
        public ushort Error;

        /// <summary>
        /// Returns the command number to execute this protocol.
        /// </summary>
        protected override EF6CommandNumber CommandNumber
        {
            get
            {
                return EF6CommandNumber.SetTransientScalingFactors;
            }
        }

        /// <summary>
        /// All messages sent to the test set can be altered in structure via these messages. Just specify the data types
        /// and they will be serialized for you in a network-byte-order friendly manner.
        /// </summary>
        /// <param name="oSerializer">The serializer the request is written to.</param>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "StreamNumber", StreamNumber,
                "IScale", IScale,
                "VScale", VScale,
                "Reserved", new byte[32]
                );
        }

        /// <summary>
        /// This method deserializes all responses back from the test set(s).
        /// </summary>
        /// <param name="oSerializer">The serializer the response is read from.</param>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The 32 reserved bytes after the error code are read and discarded.
            this.Error = oSerializer.ByteDeserializeUshort("Error");
            oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
