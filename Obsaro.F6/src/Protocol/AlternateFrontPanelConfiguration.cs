/*
 * Extends the front-panel configuration with a low-level output flag. The request writes all base
 * fields first, then the flag as one byte, then 32 zero bytes. The response is parsed the same
 * way: base fields first, then a 16-bit error code, then 32 discarded bytes.
 */
using System;

namespace Obsaro.F6.Protocol
{
    public class AlternateFrontPanelConfiguration : FrontPanelConfiguration
    {
        public bool LowLevelOutputMode;
        public UInt16 FpError;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AlternateFrontPanelConfigure; }
        }

        protected override void SerializeRequest(Util.ByteSerializer oSerializer)
        {
            // The base call must come first, because these fields are appended after the base
            // layout.
            base.SerializeRequest(oSerializer);

            oSerializer.ByteSerializeAllNamed(new Object[]
													{  "LowLevelOutputMode",    (byte) (LowLevelOutputMode ? 1 : 0),
														"Reserved",				new byte[32]
                                                    });
        }

        protected override void DeserializeResponse(Util.ByteSerializer oSerializer)
        {
            base.DeserializeResponse(oSerializer);

            FpError = oSerializer.ByteDeserializeUshort("Error");

			oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
