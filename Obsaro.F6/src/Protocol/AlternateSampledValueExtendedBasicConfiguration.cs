/*
 * Adds a low-level output flag to the sampled-value extended basic configuration. Serialization
 * and parsing both handle the base layout first and then append this class's fields. Outgoing,
 * that is one flag byte and 32 zero bytes; incoming, it is a 16-bit Error plus 32 skipped bytes.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AlternateSampledValueExtendedBasicConfiguration : SampledValueExtendedBasicConfiguration
    {
        public bool     LowLevelOutputMode;
        public UInt16   Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AlternateExtendedBasicConfigureSV; }
        }

        protected override void SerializeRequest(Util.ByteSerializer oSerializer)
        {
            base.SerializeRequest(oSerializer);

            oSerializer.ByteSerializeAllNamed(new Object[]
													{   "LowLevelOutputMode",   (byte) (LowLevelOutputMode ? 1 : 0),
                                                        "Reserved",             new byte[32]
                                                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // Calling the base first keeps the read position aligned, so Error is taken from just
            // after the base fields.
            base.DeserializeResponse(oSerializer);

            Error = oSerializer.ByteDeserializeUshort("Error");

            oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
