/*
 * Sends fixed output values for one port: a logic output word and 12 DAC shorts. No reply fields
 * are parsed.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class OutputFixedValues : F6ProtocolBase
    {
        #region p8830 V/I Drive Output Agent Class

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.OutputFixedValues; }
        }

        public short PortNumber;
        public short[] Dacs = new short[12];
        public short LogicOutput;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // LogicOutput goes before the DAC array, unlike the field declaration order. The wire
            // order is the one given here.
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "PortNumber", PortNumber,
                        "LogicOutput", LogicOutput,
                        "Dac", Dacs
                    });
        }

        #endregion

    }
}
