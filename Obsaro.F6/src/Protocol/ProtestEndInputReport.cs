/*
 * Ends an input report run. The reply is one boolean read into Error, and this class adds no
 * request fields.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ProtestEndInputReport : F6ProtocolBase
    {
        public bool Error;

        protected override EF6CommandNumber CommandNumber => EF6CommandNumber.ProtestEndInputReport;

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeBool("Error");
        }
    }
}
