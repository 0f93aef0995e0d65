/*
 * Sends an ADC convert command for one address and reads three signed 16-bit values back: the
 * conversion register, an over-range flag and an oscillation-detect value, in that order. The
 * request carries only Address. The three result fields are filled only when the response is
 * deserialized.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AdcConvert : F6ProtocolBase
    {
        public Int32 Address;
        public Int16 ConversionRegister;
        public Int16 OverRangeFlag;
        public Int16 OscillationDetect;

        protected override EF6CommandNumber CommandNumber
        {
            get { return  EF6CommandNumber.AdcConvert; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(new object[]
            {
                "Address",  Address
            });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            ConversionRegister = oSerializer.ByteDeserializeShort("ConversionRegister");
            OverRangeFlag = oSerializer.ByteDeserializeShort("OverRangeFlag");
            OscillationDetect = oSerializer.ByteDeserializeShort("OscillationDetect");
        }
    }
}
