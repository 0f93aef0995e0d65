/*
 * Reads a 32-bit value from device memory. The request sends the address, data type and continuous
 * flag, and the reply fills Data.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class MemoryRead : F6ProtocolBase
    {
        public UInt32 Address;
        public EDataType DataType;
        public bool Continuous = false;
        public UInt32 Data = 0;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.MemoryRead; }
        }
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            UInt16 wDataType = (UInt16)DataType;
            // Data is left out of the request, unlike in the write and logical commands, since
            // here it is filled from the reply.
            oSerializer.ByteSerializeAllNamed(new object[] 
                {
                    "Address",     Address,
                    "DataType",    wDataType,
                    "Continuous",  Continuous
                });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Data = oSerializer.ByteDeserializeUint("Data");
        }
    }
}
