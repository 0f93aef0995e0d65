using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Verifies that this waveform exists on the controller.
    /// - Client passes in Total number of values, Type of waveform, and checksum computed
    ///   on their side.
    /// - Hardware controller computes a checksum on the stored values and compares it to
    ///   the controllers.
    /// - Hardware controller returns the result in the return packet.
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientWaveformVerify : F6ProtocolBase
    {
        ///<summary>
        /// Total number of values that the waveform contains
        ///</summary>
        public uint TotalNumberOfValues;

        ///<summary>
        /// Type of waveform being sent
        ///</summary>
        public EWaveform TypeOfWaveform;

        ///<summary>
        /// Name of the waveform being downloaded.  Only letters, and numbers are
        /// valid
        ///</summary>
        public string TestName;

        ///<summary>
        /// Source number that we want to look at
        ///</summary>
        public string SourceLabel;

        ///<summary>
        /// The client computed checksum
        ///</summary>
        public uint CheckSum;

        ///<summary>
        /// Error code
        ///</summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientWaveformVerify; }
        }

        /// <summary>
        /// Name, label and type must match those used at download, with the same 64- and 4-byte
        /// padding, for the controller to find the waveform.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "TotalNumberOfSamples", TotalNumberOfValues,
                "TypeOfWaveform", TypeOfWaveform,
                "TestName", oSerializer.PadString(TestName, 64),
                "SourceLabel", oSerializer.PadString(SourceLabel, 4),
                "Checksum", CheckSum);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
