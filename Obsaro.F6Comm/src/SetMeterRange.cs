/*
 * Sets a meter's sample range: the request carries the meter ID and range, and the decoded reply
 * overwrites both fields with the values the instrument returns before the shared metering pad
 * bytes are consumed.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  public class SetMeterRange : SetMeterBase
  {
    public int MeterID;
    public int SampleRange;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.SetMeterRange; }
    }

    /// <summary>
    /// The reply echoes both fields, then carries the meter pad bytes.
    /// </summary>
    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed("MeterID", this.MeterID, "SampleRange", this.SampleRange);
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.MeterID = oSerializer.ByteDeserializeInt("MeterID");
      this.SampleRange = oSerializer.ByteDeserializeInt("SampleRange");
      // Pad bytes come after the echoed fields: one byte always, plus three more when m_bIsSerial
      // is set.
      this.MeteringProtocolAdjustment(oSerializer);

    }
  }
}
