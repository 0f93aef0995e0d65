/*
 * Writes Data to device memory at Address. It sends the same four fields, in the same order, as
 * the logical AND and OR commands and parses no response.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class MemoryWrite : F6ProtocolBase
    {
        public UInt32 Address;
        public EDataType DataType;
        public bool Continuous = false;
        public UInt32 Data = 0;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.MemoryWrite; }
        }
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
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
