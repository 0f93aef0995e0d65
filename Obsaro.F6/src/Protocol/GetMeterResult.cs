using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	///<summary>
	/// This function will get up to 50 results per meter.
	///  
	/// Results depend on what the meter mode is set for.
	/// Use  Result  if the data is OK
	///  
	/// Use IntResults if meter is set for long mode (meter mode + 0x40) for Meter
	/// modes over 25.
	///  
	///  Note:  These packets can be over 255 bytes when the meter result is not short.
	///  </summary>
	public class GetMeterResult : F6ProtocolBase
	{
		/// <summary>
		/// Fixed slot count on the wire: 50 shorts, or 25 uints in the same space, whichever format
		/// is used.
		/// </summary>
		private const int MAX_METER_SHORT_RESULTS = 50;

		///<summary>
		/// Meter ID should be valid.
		///</summary>
		public int MeterID;

		///<summary>
		/// False = Results in short format
		/// True = Results are in int format
		///</summary>
		public bool IsIntResults;

		///<summary>
		/// If set to true, the client should call this function again to get more results.
		///</summary>
		public short MoreResultsPending;

		///<summary>
		/// Number of results in this packet.
		///</summary>
		public short NumberOfResults;

		///<summary>
		/// Short Results
		///</summary>
		public short[] ShortResults = new short[MAX_METER_SHORT_RESULTS];

		///<summary>
		/// Integer results
		///</summary>
		public uint[] IntResults = new uint[MAX_METER_SHORT_RESULTS/2];
    
		/// <summary>
		/// These fields come after the full fixed-size result area, so the padding reads above must
		/// consume every unused slot.
		/// </summary>
		public bool StepChange;
		public ushort ChangeAtSample;
		public uint TimeOfChange;
    

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"MeterID", MeterID);
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			MeterID = oSerializer.ByteDeserializeInt("MeterID");
			IsIntResults = oSerializer.ByteDeserializeBool("IsIntResults");
			MoreResultsPending = oSerializer.ByteDeserializeShort("MoreResultsPending");
			NumberOfResults = oSerializer.ByteDeserializeShort("NumberOfResults");

			// Only NumberOfResults values are real; the rest of the fixed area is skipped. With 10
			// int results, 15 uints of padding are read. A count above the slot count would give a
			// negative skip.
			if (IsIntResults)
			{
				IntResults = oSerializer.ByteDeserializeUintArray("IntResults", NumberOfResults);
				oSerializer.ByteDeserializeUintArray(null, MAX_METER_SHORT_RESULTS / 2 - NumberOfResults);
			}
			else
			{
				// With 10 short results, 40 unused ushorts are skipped to reach StepChange.
				ShortResults = oSerializer.ByteDeserializeShortArray("ShortResults", NumberOfResults);
				oSerializer.ByteDeserializeUshortArray(null, MAX_METER_SHORT_RESULTS - NumberOfResults);
			}

			StepChange = oSerializer.ByteDeserializeBool("StepChange");
			ChangeAtSample = oSerializer.ByteDeserializeUshort("ChangeAtSample");
			TimeOfChange = oSerializer.ByteDeserializeUint("TimeOfChange");
			
			// The int layout carries two more trailing bytes than the short layout, and they are
			// read and discarded here.
			if (IsIntResults)
			{
				oSerializer.ByteDeserializeShort("Junk");
			}

		}

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.GetMeterResult; }
		}
	}
}
