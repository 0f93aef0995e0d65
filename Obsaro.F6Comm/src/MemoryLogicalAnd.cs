/*
 * Sends a logical-AND memory command carrying the address, the data type narrowed to 16 bits, the
 * Continuous flag and a 32-bit data value, and parses no reply fields.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  public class MemoryLogicalAnd : F6ProtocolBase
  {
    public uint Address;
    public EDataType DataType;
    public bool Continuous;

    public uint Data;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.MemoryLogicalAnd; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      ushort EDataType = (ushort)this.DataType;
      oSerializer.ByteSerializeAllNamed(
        "Address", this.Address,
        "DataType", EDataType,
        "Continuous", this.Continuous,
        "Data", this.Data
        );
    }
  }
}
