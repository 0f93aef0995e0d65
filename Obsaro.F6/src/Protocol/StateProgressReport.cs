using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// StateProgressReport
    /// 
    /// This function is used to send progress markers from the test plan to the 
    /// hardware controller and log the state as well as which states were
    /// actually processed.
    /// All state change information will be passed to the serial controller so that
    /// it can log the state changes as they happen. 
    /// This storage is thread safe and will be completed by the time the test
    /// is done.
    ///</summary>
    public class StateProgressReport : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.StateProgressReport; }
        }

        /// <summary>
        /// No payload fields; only the command number is sent.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed();
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
        }
    }
}
