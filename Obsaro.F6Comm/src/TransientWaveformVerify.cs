using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Verify an already loaded waveform. 
	/// </summary>
	public class TransientWaveformVerify : F6ProtocolBase
	{
		/// <summary>
		/// The expected number of values defined in the already loaded waveform. Sending the
		/// expected number of samples in the waveform to be verified allows the instrument to
		/// detect most if not all problems reading the waveform data or comparing it with the
		/// expected data.
		/// </summary>
		public uint TotalNumberOfValues;

        /// <summary>
		/// Indicates the type of waveform already loaded. Currently supported waveforms are
		/// WAV. This field determines the interpretation of the waveform's data values if it
		/// is run.
		/// </summary>
		public EWaveform TypeOfWaveform;

		/// <summary>
		/// User provided label assigned to a given waveform id'd by TransientWaveformNumber.
		/// If shorter than 64 characters, the string will be padded at the end with space to be
		/// 64 characters in length.
		/// </summary>
		public string TestName;

		/// <summary>
		/// Special text that identifies the source of the waveform. If shorter than 4 characters,
		/// the string will be padded at the end with space to be 4 characters in length.
		/// </summary>
		public string SourceLabel;

        /// <summary>
        /// Simple error checking for the file that has completed loading. This value will be verified 
        /// against what a CheckSum saved by the instrument should be.
        /// </summary>
        public uint CheckSum;

        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientWaveformVerify;
			}
		}

		/// <summary>
		/// This layout matches TransientWaveformStart with a checksum added at the end. The strings
		/// use the same padding, so a waveform is matched by the same 64-character name and
		/// 4-character label.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"TotalNumberOfSamples", TotalNumberOfValues,
                "TypeOfWaveform", TypeOfWaveform,
                "TestName", oSerializer.PadString(TestName, 64),
                "SourceLabel", oSerializer.PadString(SourceLabel, 4),
                "Checksum", CheckSum
				);
		}

		/// <summary>
		/// A non-success Error means that the stored waveform did not match the count, name, label
		/// or checksum that were sent.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
