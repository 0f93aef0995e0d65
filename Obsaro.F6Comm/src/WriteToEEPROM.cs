/*
 * Writes EEPROMData at the given address and location. The word count is derived from the array
 * length at serialization time.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class WriteToEEPROM : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.WriteEeprom; }
        }

        public uint EEPROMAddress;
        public ushort EEPROMLocation;
        public short EEPROMWordCount;
        public ushort[] EEPROMData;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The count is always taken from the array length, overwriting any value set
            // beforehand. EEPROMData must therefore be non-null, and its length must fit in a
            // short.
            EEPROMWordCount = (short)EEPROMData.Length;
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        "Address", EEPROMAddress ,
                        "Location", EEPROMLocation ,
                        "NumOfDataWords", EEPROMWordCount ,
                        "Data", EEPROMData 
                    });
        }
    }
}
