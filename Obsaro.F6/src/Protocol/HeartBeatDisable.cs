/*
 * Sends one boolean, Disable, as the entire request body for the heartbeat disable command. No
 * reply fields are read by this class.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class HeartBeatDisable : F6ProtocolBase
    {
        public bool Disable;
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.HeartBeatDisable; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Disable", Disable
            );
        }
    }
}
