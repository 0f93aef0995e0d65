/*
 * Issues the GOOSE IED define command with no request fields. The overridden reply handler reads
 * nothing, so the exchange carries only the command number in both directions.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GooseIEDDefine : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GooseIEDDefine; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
            );
        }
        protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
        {
        }
    }
}
