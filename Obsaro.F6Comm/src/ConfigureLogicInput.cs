namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Configure Channel of Memory Map that manages the Logic Input that will be used as counter for the meter.
  /// </summary>
  public class ConfigureLogicInput : F6ProtocolBase
  {
    public ushort Data;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.ConfigureLogicInput; }
    }

    /// <summary>
    /// The whole request is one 16-bit value for the counter channel.
    /// </summary>
    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed("Data", this.Data);
    }
  }
}
