/*
 * Sends a memory write with the address, the data type narrowed to 16 bits, Continuous and the
 * 32-bit Data value, in that order, and reads nothing back.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Memory write protocol.
  /// </summary>
  public class MemoryWrite : F6ProtocolBase
  {
    public uint Address;
    public EDataType DataType;
    public bool Continuous;

    public uint Data;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.MemoryWrite; }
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
