/*
 * Sends one bool telling the device whether to disable the heartbeat. No reply fields are parsed.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class HeartBeatDisable : F6ProtocolBase
    {
        #region System Interface Agent Class
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.HeartBeatDisable; }
        }

        public bool Disable;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "Disable", Disable
                    });
        }
        #endregion
    }
}
