/*
 * Sends an ADC reset for one address and reads the 32-bit configuration register from the reply
 * into ConfigRegister. Only Address is written into the request.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AdcReset : F6ProtocolBase
    {
        public Int32 Address;
        public Int32 ConfigRegister;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AdcReset; }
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
            ConfigRegister = oSerializer.ByteDeserializeInt("ConfigRegister");
        }
    }
}
