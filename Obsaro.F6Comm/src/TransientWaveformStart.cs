using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Start the process of loading a transient waveform into F6T. 
	/// </summary>
	public class TransientWaveformStart : F6ProtocolBase
	{
		/// <summary>
		/// Total number of waveform samples in the file to be loaded. One important purpose
		/// of sending this is to allow any erasing or cleanup that is to be done prior to
		/// loading a waveform into memory to occur.
		/// </summary>
        public uint TotalNumberOfSamples;
        /// <summary>
        /// Indicates the type of waveform being loading. Currently supported waveforms are
        /// WAV. This field determines the interpretation of the waveform's data values
        /// when it is run.
        /// </summary>
        public EWaveform TypeOfWaveform;
        /// <summary>
        /// User provided label assigned to a given transient waveform file. If shorter than
        /// 64 characters, the string will be padded at the end with spaces to be 64 characters
        /// in length.
        /// </summary>
        public string TestName;
        /// <summary>
        /// Special text that identifies the source of the waveform. If shorter than 4 characters
        /// , the string will be padded at the end with space to be 4 characters in length.
        /// </summary>
        public string SourceLabel;

        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientWaveformStart;
			}
		}

		/// <summary>
		/// The field order here is the wire order and must not change.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			// TestName is padded to 64 characters and SourceLabel to 4, so that the request always
			// has the same length.
			oSerializer.ByteSerializeAllNamed(
				"TotalNumberOfSamples", TotalNumberOfSamples,
                "TypeOfWaveform", TypeOfWaveform,
                "TestName", oSerializer.PadString(TestName, 64),
                "SourceLabel", oSerializer.PadString(SourceLabel, 4)
				);
		}

		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    // A non-success Error means that no TransientWaveformFill should follow.
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
