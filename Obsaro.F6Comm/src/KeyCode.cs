/*
 * Sends a key action with a 20-byte key code. The reply supplies a capability word, a 40-byte CPU
 * identifier and the current 20-byte key code. The two string properties turn those byte arrays
 * into text and can only be used after a reply has been deserialized.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class KeyCode : F6ProtocolBase
    {
        public const int KEY_CODE_LENGTH = 20;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.KeyCode; }
        }

        public EKeyAction KeyAction;
        /// <summary>
        /// Pre-sized to KEY_CODE_LENGTH, so the request always carries 20 bytes unless the array is
        /// replaced.
        /// </summary>
        public byte[] NewKeyCode = new byte[KEY_CODE_LENGTH];
        public uint Capability;
        public byte[] CpuId;
        public byte[] CurrentKeyCode;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "KeyAction", KeyAction,
                        "KeyCode", NewKeyCode
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Capability = oSerializer.ByteDeserializeUint("Capability");
            CpuId = oSerializer.ByteDeserializeByteArray("CpuID", 40);
            CurrentKeyCode = oSerializer.ByteDeserializeByteArray("CurrentKeyCode", KEY_CODE_LENGTH);
        }

        public string KeyCodeString
        {
            get
            {
                string sReturn = "";
                // Only the first 13 bytes (20 - 7) are converted. Zero bytes are skipped rather
                // than ending the string, so 'A', 0, 'B' gives "AB".
                for (int i = 0; i < KEY_CODE_LENGTH - 7; i++)
                {
                    if (CurrentKeyCode[i] > 0)
                        sReturn += Convert.ToChar(CurrentKeyCode[i]).ToString();
                }
                return sReturn;
            }
        }

        public string CpuIdString
        {
            get
            {
                string sReturn = "";
                for (int i = 0; i < 40; i++)
                {
                    // Stops at the first zero byte, C-string style. At most 40 characters are
                    // produced.
                    if (CpuId[i] == 0)
                        break;

                    sReturn += Convert.ToChar(CpuId[i]).ToString();
                }
                return sReturn;
            }
        }
    }
}
