/*
 * Requests AIM source information and reads the reply as a fixed run of twelve AIMSourceInfo
 * entries.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AIMGetSourceInfo : F6ProtocolBase
    {
        public AIMSourceInfo[] SourceInformation;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AimGetSourceInfo; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The count of 12 is fixed here rather than read from the reply, so every reply is
            // parsed as twelve entries.
            SourceInformation = oSerializer.ByteDeserializeArray<AIMSourceInfo>("SourceInformation", 12);
        }
    }
}
