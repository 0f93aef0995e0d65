/*
 * Resets the ADC at Address. The reply is read as a single int stored in ConfigRegister.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AdcReset : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AdcReset; }
        }

        public uint Address;
        public int ConfigRegister;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "Address", Address
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The whole reply is one 32-bit value.
            ConfigRegister = oSerializer.ByteDeserializeInt("ConfigRegister");
        }
    }
}
