/*
 * Sends the option EEPROM write command with an empty payload and parses nothing from the reply,
 * so only the command number reaches the instrument.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Has no request fields and no response fields.
    /// </summary>
    public class WriteOptionEeprom : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.WriteOptionEeprom; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // An empty name/value array gives a request with no command-specific bytes after the
            // command number.
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
        }
    }
}
