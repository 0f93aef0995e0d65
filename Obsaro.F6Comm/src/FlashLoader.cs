/*
 * Sends a flash loader command with base address, length, action and a data payload. It picks an
 * extra timeout from the action before serializing. The reply echoes the address, length and
 * action, and any bytes left after them become Data.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class FlashLoader : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.FlashLoader; }
        }

        public uint BaseAddress;
        public uint Length;
        /// <summary>
        /// Starts as an empty array rather than null, so a command without a payload still has a
        /// Data value to serialize.
        /// </summary>
        public byte[] Data = new byte[0];
        public EFlashAction FlashAction;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // extend the timeout when we're doing any kind of flash-based stuff
            switch (FlashAction)
            {
                // The timeout is reassigned on every serialization. The default branch zeroes it,
                // so a reused instance that moves from Do to another action does not keep the 60 *
                // 1000 extra.
                case EFlashAction.Test:
                    m_iExtraTimeout = 20 * 1000;
                    break;

                case EFlashAction.Do:
                    m_iExtraTimeout = 60 * 1000; // up to 60 seconds extra if we're talking to the bl
                    break;

                default:
                    m_iExtraTimeout = 0;
                    break;
            }

            // Data goes last, after the fixed-size fields.
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "BaseAddress", BaseAddress ,
                        "Length", Length ,
                        "FlashAction", FlashAction,
                        "Data", Data
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            BaseAddress = oSerializer.ByteDeserializeUint("BaseAddress");
            Length = oSerializer.ByteDeserializeUint("Length");
            FlashAction = oSerializer.ByteDeserializeShortEnum<EFlashAction>("FlashAction");
            // Data takes every byte left after the three header fields. Its size comes from the
            // reply length, not from the Length field.
            Data = oSerializer.ByteDeserializeByteArray("Data", RemainingResponseBytes(oSerializer));
        }
    }
}
