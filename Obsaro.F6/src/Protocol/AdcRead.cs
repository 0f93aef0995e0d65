/*
 * Reads one ADC register: the request names an address and a register, and the response fills
 * RegisterValue with a 32-bit value.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AdcRead : F6ProtocolBase
    {
        public Int32 Address;
        public ERegisterSelect Register;
        public Int32 RegisterValue;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AdcRead; }
        }
        
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The enum is cut to its low 16 bits and then held in a UInt32, so the serializer
            // receives a boxed UInt32 rather than the enum type.
            UInt32 wRegister = (UInt16)Register;
            
            oSerializer.ByteSerializeAllNamed(new object[] 
            {
                "Address",      Address,
                "Register",     wRegister
            });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            RegisterValue = oSerializer.ByteDeserializeInt("RegisterValue");
        }
    }
}
