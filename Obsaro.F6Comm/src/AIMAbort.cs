/*
 * Sends the abort-recording command, with no command-specific request or response fields.
 */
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
