using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Tells the hardware controller what waveform is about to be downloaded
    /// 
    /// Maximum number of points is 124000
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientWaveformStart : F6ProtocolBase
    {
        ///<summary>
        /// Total number of samples the client will pass into the waveform
        ///</summary>
        public uint TotalNumberOfSamples;

        ///<summary>
        /// Type of waveform being downloaded (current or voltage)
        ///</summary>
        public EWaveform TypeOfWaveform;

        ///<summary>
        /// Name of the waveform.  Only letters, and numbers are valid
        ///</summary>
        public string TestName;

        ///<summary>
        /// Client's assigned source number.
        /// Current Drives I1,I2,I3.
        /// Voltage Drives V1,V2,V3.
        ///</summary>
        public string SourceLabel;

        ///<summary>
        /// Returns a [ETrError] code
        ///</summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientWaveformStart; }
        }

        /// <summary>
        /// The name is padded to 64 bytes and the label to 4; longer values may not fit these fixed
        /// fields.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "TotalNumberOfSamples", TotalNumberOfSamples,
                "TypeOfWaveform", TypeOfWaveform,
                "TestName", oSerializer.PadString(TestName, 64),
                "SourceLabel", oSerializer.PadString(SourceLabel, 4));
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
