/*
 * Reads one ADC register. The request carries the address and the register selector, and the reply
 * supplies a 32-bit value.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	public class AdcRead : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AdcRead; }
        }

        public uint Address;
        public ERegisterSelect Register;
        public int RegisterValue;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The enum goes to int, is truncated to ushort, then widens to uint. The selector is
            // therefore sent as 32 bits with the upper 16 bits zero.
            uint iRegister = (ushort)(int)Register;
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "Address", Address ,
						"Register", iRegister
                    });
        }
        
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
			RegisterValue = oSerializer.ByteDeserializeInt("RegisterValue");
        }
    }
}
