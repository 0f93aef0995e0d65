using Obsaro.Util;


namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Aborts the waveform download.
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientWaveformAbort : F6ProtocolBase
    {
        ///<summary>
        /// Returns a [ETrError] code
        ///</summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientWaveformAbort; }
        }

        /// <summary>
        /// The command has no request fields; only the error code comes back.
        /// </summary>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
