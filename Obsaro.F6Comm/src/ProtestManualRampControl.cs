/*
 * Sends the record and up-button flags for manual ramp control, then reads back the current manual
 * ramp type, as a 16-bit enum, and a 32-bit value.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// The protest manual ramp control.
  /// </summary>
  public class ProtestManualRampControl : F6ProtocolBase
  {
    public bool RecordPress;
    public bool UpButton;
    /// <summary>
    /// Filled only from the reply; this field and Value are not part of the request.
    /// </summary>
    public EManualRampType ManualRampType;
    public int Value;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.ProtestManualRampControl; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed("RecordPress", this.RecordPress, "UpButton", this.UpButton);
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.ManualRampType = oSerializer.ByteDeserializeShortEnum<EManualRampType>("ManualRampType");
      this.Value = oSerializer.ByteDeserializeInt("Value");
    }
  }
}
