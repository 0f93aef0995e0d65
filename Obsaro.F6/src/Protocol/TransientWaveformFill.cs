using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Passes a block of samples of the waveform being downloaded
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientWaveformFill : F6ProtocolBase
    {
        ///<summary>
        /// Number of values being passed (Step size + 2)
        ///</summary>
        public uint NumberOfValues;

        ///<summary>
        /// This is the location to place the first value passed in
        ///</summary>
        public uint StartSampleNumber;

        ///<summary>
        /// up to a maximum of MaximumFillSamples values being passed depending on the sample size
        ///</summary>
        public ushort[] Samples;    // Arrayed elements for Samples are: Samples[0], Samples[1]
        /// <summary>
        /// Caps the Samples length per fill, and NumberOfValues should match what is sent.
        /// </summary>
        public const int MaximumFillSamples = 495;

        ///<summary>
        /// Returns a [ETrError] code
        ///</summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientWaveformFill; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The count is sent as given, not taken from Samples.Length, so the two must be kept
            // in agreement by the caller.
            oSerializer.ByteSerializeAllNamed(
                "NumberOfValue", NumberOfValues,
                "StartSampleNumber", StartSampleNumber,
                "Samples", Samples);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
