/*
 * Sends a debug-mode command whose request body is the Data bytes exactly as the caller sets them.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class DebugCommand : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.DebugMode; }
        }

        /// <summary>
        /// Predefined eight-byte payload that callers can assign to Data.
        /// </summary>
        public static readonly byte[] REBOOT = { 0xde, 0xad, 0xbe, 0xef, 0x00, 0x00, 0x00, 0x00 };

        public byte[] Data;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // No length or content check is made, so Data must be set before sending.
            oSerializer.ByteSerialize("Data", Data);
        }
    }
}
