/*
 * Writes the transient current and voltage scaling factors for one stream. The request is the
 * stream number, IScale and VScale as 16-bit values plus 32 zero bytes. The reply is a 16-bit
 * error code followed by 32 skipped bytes.
 */
using System;

namespace Obsaro.F6.Protocol
{
    public class SetTransientScalingFactors : F6ProtocolBase
    {
		public UInt16 StreamNumber;
		public UInt16 IScale;
		public UInt16 VScale;

        public UInt16 Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SetTransientScalingFactors; }
        }

        protected override void SerializeRequest(Util.ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(new Object[]
													{"StreamNumber" ,    StreamNumber,
													"IScale",            IScale,
													"VScale",            VScale,
                                                    "Reserved",         new byte[32]
                                                });
        }

        protected override void DeserializeResponse(Util.ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeUshort("Error");

			oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
