/*
 * Sends a raw debug payload. SerializeRequest writes the Data array as it stands, and REBOOT is a
 * predefined payload a caller can assign to Data.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class DebugCommand : F6ProtocolBase
    {
        public static readonly byte[] REBOOT = new byte[] {0xDE, 0xAD, 0xBE, 0xEF, 0x00, 0x00, 0x00, 0x00};

        public byte[] Data;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.DebugMode; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerialize("Data", Data);
        }
    }
}
