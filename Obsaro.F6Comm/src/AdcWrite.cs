/*
 * Writes RegisterValue to one ADC register at Address. The request is address, selector and value,
 * and this class parses nothing from the reply.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AdcWrite : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AdcWrite; }
        }

        public uint Address;
        public ERegisterSelect Register;
        public int RegisterValue;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // As in AdcRead, the selector is narrowed to 16 bits and then sent as a 32-bit field.
            uint iRegister = (ushort)(int)Register;
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "Address", Address ,
                        "Register", iRegister,
                        "RegisterValue", RegisterValue
                    });
        }
    }
}
