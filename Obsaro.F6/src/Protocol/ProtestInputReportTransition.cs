/*
 * Sends the input report transition command with an empty request body. The reply handler reads
 * nothing, so only the command number is carried.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ProtestInputReportTransition : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber => EF6CommandNumber.ProtestInputReportTransition;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed();
        }

        protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
        {
        }
    }
}
