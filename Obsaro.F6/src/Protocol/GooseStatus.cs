/*
 * Sends the GOOSE status command with no request fields. The empty response override consumes
 * nothing, so no status values are stored on this object despite the command's name.
 */
using Obsaro.Util;
using Obsaro.Relay.FormulaEngine.Model;

namespace Obsaro.F6.Protocol
{
    public class GooseStatus : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GooseStatus; }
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
