/*
 * Issues the GOOSE message parameters command with an empty field list. The reply handler is
 * empty, so no bytes are taken from the response by this class.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GooseMessageParameters : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GooseMessageParameters; }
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
