using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Simple check to see if the controller responds as expected.  Sends an asciiz string
    /// to the controller, and verifies that it gets the same outgoing string back.
    /// </summary>
    public class EchoTest : F6ProtocolBase
    {
        public string EchoData;

        /// <summary>
        /// The echo string is padded to 16 bytes; strings longer than that cannot match on the way
        /// back.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "EchoData", oSerializer.PadString(EchoData, 16));
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // Compared with EchoData as set, so the read-back string must equal the unpadded
            // original or this throws.
            if (!oSerializer.ByteDeserializeString("ResponseData", 16).Equals(EchoData))
            {
                throw new ProtocolException("Echo data mismatch");
            }
        }

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.EchoTest; }
        }
    }
}
