/*
 * Asks the device for the transient current and voltage scaling factors of one stream. The request
 * is the stream number plus 32 zero bytes. The reply returns the stream number, IScale, VScale and
 * an FPGA identifier as 16-bit values, then 32 reserved bytes that are skipped.
 */
using System;

namespace Obsaro.F6.Protocol
{
    public class GetTransientScalingFactors : F6ProtocolBase
    {
		public UInt16 StreamNumber;
		public UInt16 IScale;
		public UInt16 VScale;
		public UInt16 FPGAId;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GetTransientScalingFactors; }
        }



        protected override void SerializeRequest(Util.ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(new Object[]
													{"StreamNumber" ,    StreamNumber,
                                                    "Reserved",         new byte[32]
                                                });
        }

        protected override void DeserializeResponse(Util.ByteSerializer oSerializer)
        {
			// The stream number from the reply overwrites the one that was sent.
			StreamNumber = oSerializer.ByteDeserializeUshort("StreamNumber");
			IScale       = oSerializer.ByteDeserializeUshort("IScale");
			VScale       = oSerializer.ByteDeserializeUshort("VScale");
			FPGAId       = oSerializer.ByteDeserializeUshort("FPGAId");

			oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
	}
}
