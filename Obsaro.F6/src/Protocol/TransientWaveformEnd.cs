using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Tells the hardware controller that the complete waveform has been downloaded
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientWaveformEnd : F6ProtocolBase
    {
        ///<summary>
        /// Checksum for the client data
        ///</summary>
        public uint CheckSum;

        ///<summary>
        /// Last sample in the waveform index + 1 (tells the hardware to end the waveform)
        ///</summary>
        public uint LastSampleNumberPlusOne;


        ///<summary>
        /// Returns a [ETrError] code
        ///</summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientWaveformEnd; }
        }

        /// <summary>
        /// The checksum and end index close the download; the controller checks them against the
        /// samples it received.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "CheckSum", CheckSum,
                "LastSampleNumberPlusOne", LastSampleNumberPlusOne);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }

    }
}
