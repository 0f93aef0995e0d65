/*
 * Opens an input report by sending the number of states as one ushort. This class reads no reply
 * fields.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ProtestStartInputReport : F6ProtocolBase
    {
        public ushort NumberOfStates;

        protected override EF6CommandNumber CommandNumber => EF6CommandNumber.ProtestStartInputReport;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed("NumberOfStates", NumberOfStates);
        }
    }
}
