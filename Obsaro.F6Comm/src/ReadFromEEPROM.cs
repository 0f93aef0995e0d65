/*
 * Reads EEPROM words. The request sends address, location and word count, and the reply is read as
 * that many ushorts.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ReadFromEEPROM : F6ProtocolBase
    {
        #region F6350 Specific Agent Class
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ReadEeprom; }
        }

        public uint EEPROMAddress;
        public ushort EEPROMLocation;
        public ushort[] EEPROMData;
        public short EEPROMWordCount;
        public bool Error;

        /// <summary>
        /// EEPROMWordCount must be set before sending, because it both asks for the words and sizes
        /// the read below.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "Address", EEPROMAddress ,
                        "Location",EEPROMLocation ,
                        "NumOfDataWords", EEPROMWordCount 
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
			// The count is taken from the request field, not from the reply, so the two must
			// agree.
			EEPROMData = oSerializer.ByteDeserializeUshortArray("EEPROMData", EEPROMWordCount);
        }
        #endregion
    }
}
