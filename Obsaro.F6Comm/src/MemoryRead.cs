/*
 * Requests a memory read by address, 16-bit data type and Continuous flag, then stores the single
 * unsigned 32-bit value from the reply in Data.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Memory read protocol.
  /// </summary>
  public class MemoryRead : F6ProtocolBase
  {
    public uint Address;
    public EDataType DataType;
    public bool Continuous;

    /// <summary>
    /// Not sent in the request; it holds the reply value only after a response is parsed.
    /// </summary>
    public uint Data;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.MemoryRead; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      ushort EDataType = (ushort)this.DataType;
      oSerializer.ByteSerializeAllNamed(
        "Address", this.Address,
        "DataType", EDataType,
        "Continuous", this.Continuous
        );
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.Data = oSerializer.ByteDeserializeUint("Data");
    }
  }
}
