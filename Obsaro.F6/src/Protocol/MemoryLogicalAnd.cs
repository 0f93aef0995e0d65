/*
 * Sends a memory AND command carrying an address, a data type narrowed to 16 bits, a continuous
 * flag and a 32-bit operand. No response fields are parsed.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class MemoryLogicalAnd : F6ProtocolBase
    {
        public UInt32 Address;
        public EDataType DataType;
        public bool Continuous = false;
        public UInt32 Data = 0;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.MemoryLogicalAnd; }
        }
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // Narrowing here hands the serializer a UInt16 rather than the enum type.
            UInt16 wDataType = (UInt16)DataType;
            oSerializer.ByteSerializeAllNamed(new object[] 
                {
                     "Address",     Address,
                     "DataType",    wDataType,
                     "Continuous",  Continuous,
                     "Data",        Data
                });
        }
    }
}
