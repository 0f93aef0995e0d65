/*
 * Sets a meter's sample range. The reply echoes MeterID and SampleRange over the request values,
 * then MeteringProtocolAdjustment consumes the pad bytes, one or four on serial.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	///<summary>
	/// This is the command to set the meter ranges.
	///</summary>
	public class SetMeterRange : SetMeterBase
	{
		public int MeterID;

		public int SampleRange;

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"MeterID", MeterID,
				"SampleRange", SampleRange);
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			MeterID = oSerializer.ByteDeserializeInt("MeterID");
			SampleRange = oSerializer.ByteDeserializeInt("SampleRange");
			
			MeteringProtocolAdjustment(oSerializer);
		}

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.SetMeterRange; }
		}
	}
}
