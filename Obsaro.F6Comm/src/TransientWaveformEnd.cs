using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// End the process of loading a transient waveform into F6T. 
	/// </summary>
	public class TransientWaveformEnd : F6ProtocolBase
	{
		/// <summary>
		/// Simple error checking for the file that has been created. This should exactly match
		/// the CheckSum of the sample values in the transient file.
		/// </summary>
		public uint CheckSum;

		/// <summary>
		/// Sample number of the first sample that was not loaded after the last
		/// TransientWaveformFill was sent.  In the last call of the loading sequence, this value
		/// should equal the TotalNumberOfSamples sent in the TransientWaveformStart call.
		/// </summary>
        public uint LastSampleNumberPlusOne;

        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientWaveformEnd;
			}
		}

		/// <summary>
		/// LastSampleNumberPlusOne is one past the last sample loaded. For example, 1000 samples
		/// filled from 0 gives 1000, which should equal TotalNumberOfSamples.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"CheckSum",CheckSum,
                "LastSampleNumberPlusOne", LastSampleNumberPlusOne
				);
		}

		/// <summary>
		/// The reply holds only a short error code.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
