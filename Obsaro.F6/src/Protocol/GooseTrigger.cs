/*
 * Sends the GOOSE trigger command. The request field list is empty and the reply handler reads
 * nothing, so the command number alone makes up the exchange.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GooseTrigger : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GooseTrigger; }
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
