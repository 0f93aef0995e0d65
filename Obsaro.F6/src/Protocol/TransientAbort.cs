using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Aborts a running transient.
    /// 
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientAbort : F6ProtocolBase
    {
        public bool TurnOffBattery;

        ///<summary>
        /// Returns a [ETrError] code
        ///</summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientAbortTransientRun; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed("TurnOffBattery", TurnOffBattery);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
