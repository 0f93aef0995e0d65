using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Provide samples to fill in a waveform file after a successful TransientWaveformStart.
	/// </summary>
	public class TransientWaveformFill : F6ProtocolBase
	{
        /// <summary>
        /// This is the largest number of samples that one fill message may carry; larger waveforms
        /// are sent as several fill messages, each with its own StartSampleNumber.
        /// </summary>
        public const int MaximumFillSamples = 495;

		/// <summary>
		/// This value indicates the number of sample values that are present. This number can
		/// vary even when all of the data values cannot fit into a single command.		/// </summary>
		public uint NumberOfValues;

		/// <summary>
		/// Where does the sample wave form data need to be added into the buffer. In the last
		/// message it will indicate where the first set of sample values should be placed and
		/// in the last message it will indicate where the second set of sample values should be
		/// placed.
		/// </summary>
		public uint StartSampleNumber;

		/// <summary>
		/// Raw sample data.
		/// </summary>
		public ushort[] Samples;
		
		public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientWaveformFill;
			}
		}

		/// <summary>
		/// NumberOfValues should equal Samples.Length and must not exceed MaximumFillSamples,
		/// because nothing here checks either rule.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			// The wire name "NumberOfValue" does not match the field name; only the order and type
			// of each field affect the bytes sent.
			oSerializer.ByteSerializeAllNamed(
				"NumberOfValue", NumberOfValues,
				"StartSampleNumber", StartSampleNumber,
				"Samples", Samples
				);
		}

		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
