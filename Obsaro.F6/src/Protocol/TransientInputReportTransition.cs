/*
 * Sends the transient input report transition command with an empty request body and reads nothing
 * back, so only the command number goes out.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    // Transient functions
    public class TransientInputReportTransition : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber => EF6CommandNumber.TransientInputReportTransition;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed();
        }

        protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
        {
        }
    }
}
