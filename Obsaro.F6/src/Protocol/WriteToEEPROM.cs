/*
 * Writes a block of 16-bit words to EEPROM at the given address and location, sending the word
 * count before the data.
 */
using System;

using Obsaro.Util;
using Obsaro.Util.ProtocolResponseClasses;


namespace Obsaro.F6.Protocol
{
    public class WriteToEEPROM : F6ProtocolBase
    {
        public UInt32   EEPROMAddress;
        public UInt16   EEPROMLocation;
        public Int16    EEPROMWordCount;
        public UInt16[] EEPROMData;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.WriteEeprom; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The count is always taken from the array, overwriting any value the caller set; a
            // null array throws here, and in an unchecked context a length above 32767 wraps, so
            // 40000 becomes -25536.
            EEPROMWordCount = (Int16)EEPROMData.Length;
            oSerializer.ByteSerializeAllNamed(
                new Object[]
                    {
                        "Address",      EEPROMAddress,
                        "Location",     EEPROMLocation,
                        "NumOfDataWords", EEPROMWordCount,
                        "Data",         EEPROMData
                    });
        }
    }
}
