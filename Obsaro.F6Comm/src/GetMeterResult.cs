/*
 * Requests results for one meter by MeterID and decodes the reply. The reply's result block holds
 * either up to 25 unsigned 32-bit values or up to 50 signed 16-bit values, and step-change data
 * follows it.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  public class GetMeterResult : F6ProtocolBase
  {
    /// <summary>
    /// Capacity of the result block in 16-bit slots; the 32-bit layout holds half as many, so both
    /// layouts span the same bytes.
    /// </summary>
    private const int MAX_METER_SHORT_RESULTS = 50;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.GetMeterResult; }
    }

    public int MeterID;

    public short[] ShortResults = new short[MAX_METER_SHORT_RESULTS];
    public uint[] IntResults = new uint[25];
    public bool IsIntResults;
    public short MoreResultsPending;
    public short NumberOfResults;
    public bool StepChange;
    public ushort ChangeAtSample;
    public uint TimeOfChange;

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed("MeterID", this.MeterID);
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.MeterID = oSerializer.ByteDeserializeInt("MeterID");
      this.IsIntResults = oSerializer.ByteDeserializeBool("IsIntResults");
      this.MoreResultsPending = oSerializer.ByteDeserializeShort("MoreResultsPending");
      this.NumberOfResults = oSerializer.ByteDeserializeShort("NumberOfResults");
      if (this.IsIntResults)
      {
        this.IntResults = oSerializer.ByteDeserializeUintArray("IntResults", this.NumberOfResults);
        // Skips the unused rest of the block so that StepChange lines up: with 10 int results, 25
        // - 10 = 15 uints are read and discarded.
        oSerializer.ByteDeserializeUintArray(null, MAX_METER_SHORT_RESULTS / 2 - this.NumberOfResults);
      }
      else
      {
        this.ShortResults = oSerializer.ByteDeserializeShortArray("ShortResults", this.NumberOfResults);
        oSerializer.ByteDeserializeUshortArray(null, MAX_METER_SHORT_RESULTS - this.NumberOfResults);
      }

      this.StepChange = oSerializer.ByteDeserializeBool("StepChange");
      this.ChangeAtSample = oSerializer.ByteDeserializeUshort("ChangeAtSample");
      this.TimeOfChange = oSerializer.ByteDeserializeUint("TimeOfChange");

      //pad.
      if (this.IsIntResults)
      {
        // Only the 32-bit layout carries this trailing short, which is read and discarded.
        oSerializer.ByteDeserializeShort("Junk");
      }
    }
  }
}
