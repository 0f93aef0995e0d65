/*
 * Declares the AIM abort-recording command, which adds no request or response fields of its own to
 * its base.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AIMAbort : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AimAbortRecording; }
        }
    }
}
