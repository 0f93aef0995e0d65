/*
 * Writes a 32-bit value into one ADC register at the given address; no response fields are parsed.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AdcWrite : F6ProtocolBase
    {
        public Int32 Address;
        public ERegisterSelect Register;
        public Int32 RegisterValue;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AdcWrite; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // As in AdcRead, the register enum is narrowed to 16 bits and passed to the serializer
            // as a UInt32.
            UInt32 wRegister = (UInt16)Register;

            oSerializer.ByteSerializeAllNamed(new object[]
            {
                "Address",        Address,
                "Register",       wRegister,
                "RegisterValue",  RegisterValue
            });
        }
    }
}
