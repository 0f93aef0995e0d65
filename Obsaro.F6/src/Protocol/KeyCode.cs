/*
 * Sends a key action together with a key code, and reads back a capability word, a 40-byte CPU id
 * and the current 20-byte key code. The two string properties turn those byte arrays into text.
 * They only work after a response has been read, because CpuId and CurrentKeyCode stay null until
 * then.
 */
using Obsaro.Relay.FormulaEngine.Model;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class KeyCode : F6ProtocolBase
    {
        public const int KEY_CODE_LENGTH = 20;
        public EKeyAction KeyAction;
        public byte[] NewKeyCode = new byte[KEY_CODE_LENGTH];
        public uint Capability;
        public byte[] CpuId;
        public byte[] CurrentKeyCode;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.KeyCode; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "KeyAction", KeyAction,
                "KeyCode", NewKeyCode
            );
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // Reply order is fixed: capability, then 40 CPU id bytes, then KEY_CODE_LENGTH key
            // code bytes.
            Capability = oSerializer.ByteDeserializeUint("Capability");
            CpuId = oSerializer.ByteDeserializeByteArray("CpuID", 40);
            CurrentKeyCode = oSerializer.ByteDeserializeByteArray("CurrentKeyCode", KEY_CODE_LENGTH);
        }

        public string KeyCodeString
        {
            get
            {
                string stKeyCode = "";
                // Only the first 13 of the 20 bytes are examined. A zero byte is skipped rather
                // than ending the text, so the bytes 65, 0, 66 give "AB".
                for (int iLoop = 0; iLoop < 13; ++iLoop)
                {
                    if (CurrentKeyCode[iLoop] > 0)
                    {
                        stKeyCode += ((char)CurrentKeyCode[iLoop]).ToString();
                    }
                }
                return stKeyCode;
            }
        }

        public string CpuIdString
        {
            get
            {
                string stString = "";
                // Unlike KeyCodeString, the first zero byte ends the text here. If there is no
                // zero byte, all 40 bytes are used.
                for (int iLoop = 0; iLoop < 40; ++iLoop)
                {
                    if (CpuId[iLoop] == 0)
                    {
                        break;
                    }
                    stString += ((char)CpuId[iLoop]).ToString();
                }
                return stString;
            }
        }
    }
}
