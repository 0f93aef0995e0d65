/*
 * Reads a run of 16-bit words from EEPROM. The request names an address, a location and a word
 * count, and the reply is parsed as that many words into EEPROMData.
 */
using System;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ReadFromEEPROM : F6ProtocolBase
    {
        public UInt32   EEPROMAddress;
        public UInt16   EEPROMLocation;
        public UInt16[] EEPROMData;
        public Int16    EEPROMWordCount;
        public bool     Error;


        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ReadEeprom; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new Object[]
                    {
                        "Address",      EEPROMAddress,
                        "Location",     EEPROMLocation,
                        "NumOfDataWords", EEPROMWordCount
                     });
        }
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The count comes from EEPROMWordCount as it stands when the reply is parsed, so it
            // must still match the count that was sent.
            EEPROMData = oSerializer.ByteDeserializeUshortArray("EEPROMData", EEPROMWordCount);
        }
    }
}
