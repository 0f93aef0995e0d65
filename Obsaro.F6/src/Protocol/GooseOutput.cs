/*
 * Sends the GOOSE output command. ByteSerializeAllNamed gets no arguments, and the response
 * override reads no fields, so only the command number identifies the request.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GooseOutput : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GooseOutput; }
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
