/*
 * Sends a meter ID and sample rate, then reads both back from the reply, overwriting the fields.
 * It then consumes the metering pad bytes: one byte, or four on a serial connection.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Protocol used to send the meter sample rate.
  /// </summary>
  public class SetMeterSampleRate : SetMeterBase
  {
    public int MeterID;

    public int SampleRate = 0;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.SetMeterSampleRate; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed("MeterID", this.MeterID, "SampleRate", this.SampleRate);
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.MeterID = oSerializer.ByteDeserializeInt("MeterID");
      this.SampleRate = oSerializer.ByteDeserializeInt("SampleRate");
      this.MeteringProtocolAdjustment(oSerializer);
    }
  }
}
