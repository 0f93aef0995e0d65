/*
 * Issues the GOOSE configure command with an empty request body. ByteSerializeAllNamed gets no
 * fields, and the reply is accepted without reading anything, so only the command number is
 * carried.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GooseConfigure : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GooseConfigure; }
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
