/*
 * Issues the EEPROM checksum calculation command with an empty request body and reads nothing from
 * the response. Both overrides do no work beyond passing an empty field list.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class CalculateEepromChecksum : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.CalculateEepromChecksum; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(new Object[]
                        {                        
                        });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
        }
    }
}
