/*
 * Sets fixed output values on a port. The request carries the port number, a logic output short
 * and the twelve-element Dacs array, in that order, and no reply fields are read by this class.
 */
using Obsaro.Relay.FormulaEngine.Model;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class OutputFixedValues : F6ProtocolBase
    {
        public short PortNumber;
        public short LogicOutput;
        public short[] Dacs = new short[12];
        
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.OutputFixedValues; }
        }
      
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "PortNumber", PortNumber,
                "LogicOutput", LogicOutput,
                "Dac", Dacs
            );
        }
    }
}
