/*
 * Configures one meter. The request writes all eight fields in declaration order, and the reply
 * echoes the same fields in the same order, overwriting them, followed by the metering pad bytes.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  public class SetMeterType : SetMeterBase
  {
    public int MeterID;
    public EMeterMode MeterMode;
    public short LogicInputMask;
    public int Skip;
    public int Capture;
    public ushort LogicOutputMask;
    public bool StopsTestWhenDone;
    public ushort RateMultiplier;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.SetMeterType; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      // MeterMode is passed here as the enum itself but read back as a 16-bit enum; the input mask
      // is signed and the output mask unsigned.
      oSerializer.ByteSerializeAllNamed(
        "MeterID", this.MeterID,
        "MeterMode", this.MeterMode,
        "LogicInputMask", this.LogicInputMask,
        "Skip", this.Skip,
        "Capture", this.Capture,
        "LogicOutputMask", this.LogicOutputMask,
        "StopsTestWhenDone", this.StopsTestWhenDone,
        "RateMultiplier", this.RateMultiplier
        );
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.MeterID = oSerializer.ByteDeserializeInt("MeterID");
      this.MeterMode = oSerializer.ByteDeserializeShortEnum<EMeterMode>("MeterMode");
      this.LogicInputMask = oSerializer.ByteDeserializeShort("LogicInputMask");
      this.Skip = oSerializer.ByteDeserializeInt("Skip");
      this.Capture = oSerializer.ByteDeserializeInt("Capture");
      this.LogicOutputMask = oSerializer.ByteDeserializeUshort("LogicOutputmask");
      this.StopsTestWhenDone = oSerializer.ByteDeserializeBool("StopsTestWhenDone");
      this.RateMultiplier = oSerializer.ByteDeserializeUshort("RateMultiplier");
      // Consumes one pad byte, or four when the connection is serial, using the shared base-class
      // step.
      this.MeteringProtocolAdjustment(oSerializer);
    }
  }
}
