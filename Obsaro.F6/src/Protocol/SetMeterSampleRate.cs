using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	///<summary>
	/// This is the command to sets the meter sample rate of  the subsystem.
	///</summary>
	public class SetMeterSampleRate : SetMeterBase
	{
		public int MeterID;
		public int SampleRate;

		/// <summary>
		/// MeterID then SampleRate, each four bytes, in this order on the wire.
		/// </summary>
		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"MeterID", MeterID,
				"SampleRate", SampleRate);
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			MeterID = oSerializer.ByteDeserializeInt("MeterID");
			SampleRate = oSerializer.ByteDeserializeInt("SampleRate");
			
			// Consume the trailing alignment bytes so the response is fully read.
			MeteringProtocolAdjustment(oSerializer);
		}
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.SetMeterSampleRate; }
		}
	}
}
