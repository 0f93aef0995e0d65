using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Send a sample of transient data from F6T to the host.
	/// </summary>
	public class TransientStreamData : F6ProtocolBase
	{
		/// <summary>
		/// Usually set to SAMPLE_FLUSH_NONE in which case the protocol only transfers as much data
		/// as has been filled, not exceeding MaximumShortsPerPacket per call. SAMPLE_FULL transfers
		/// the entire contents of the sample array each call, returning a full flag if it has not yet
		/// been completely filled with samples. SAMPLE_FLUSH_DATA transfers the samples that have been
		/// filled with the number indicated in the NumSamples array. It is up to the client software to
		/// poll all of the data the instrument has to transfer if it detects the full flag (see Done)
		/// flag is set in the response.
		/// </summary>
		public ETrStreamMode Flush;

		/// <summary>
		/// Indicates whether the test has finished (whether it was a stop command or an end of the test
		/// plan that caused it to end.
		/// </summary>
		public bool Done;

		/// <summary>
		/// How many logic ops have transitions included with this structure.
		/// </summary>
		public ushort NumLogicOut;

		/// <summary>
		/// How many analog operations have transitions included with this structure.
		/// </summary>
		public ushort NumAnalogOut;

		/// <summary>
		/// Sets the number of sample values this structure fills.
		/// </summary>
		public ushort NumSamples;

		/// <summary>
		/// Actual sample values read from Protest. In this structure an array of unsigned 16
		/// bit values, regardless of whether they represent a logic bit mask or an analog value.
		/// </summary>
		public ushort[] Samples;

		/// <summary>
		/// Maximum value of samples that is able to be returned in a single TCP packet.
		/// </summary>
		private const int OVERHEAD_BYTES = 11;
		/// <summary>
		/// This gives how many 16-bit samples fit in one message after 11 bytes of overhead. For
		/// example, a 1000-byte limit gives (1000 - 11) / 2 = 494 samples.
		/// </summary>
		public static int MaximumShortsPerPacket(int iMaximumMessageSize)
		{
			return (iMaximumMessageSize - OVERHEAD_BYTES) / 2;
		}

		// Reply fields
		/// <summary>
		/// Indicates that there are no more transitions available.
		/// </summary>
		public ETrStreamStatus Status;

		/// <summary>
		/// True if the front end buffer has overflowed.
		/// </summary>
		public bool FullWarning;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientStreamData;
			}
		}

		/// <summary>
		/// NumSamples should match Samples.Length, because nothing here checks it.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"Flush", Flush,
				"Done", Done,
				"NumLogicOut", NumLogicOut,
				"NumAnalogOut", NumAnalogOut,
				"NumSamples", NumSamples,
				"Samples", Samples

				);
		}

		/// <summary>
		/// The reply carries only a status and the overflow flag; the sample data is not read back
		/// here.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    Status = oSerializer.ByteDeserializeShortEnum<ETrStreamStatus>("Status");
		    FullWarning = oSerializer.ByteDeserializeBool("FullWarning");
		}
	}
}
