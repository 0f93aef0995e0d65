/*
 * Sends a flash operation for a memory range and reads the same four fields back from the reply.
 * Building the request also sets the extra timeout from FlashAction, so FlashAction must be
 * assigned before the request is serialized.
 */
using Obsaro.Relay.FormulaEngine.Model;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class FlashLoader : F6ProtocolBase
    {
        public uint BaseAddress;
        public uint Length;
        public EFlashAction FlashAction;
        public byte[] Data = new byte[0];

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.FlashLoader; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The timeout is chosen here, at serialize time rather than when FlashAction is
            // assigned, so it follows whichever action is current when the request goes out.
            m_iExtraTimeout = GetExtraTimeout();

            oSerializer.ByteSerializeAllNamed(
                "BaseAddress", BaseAddress,
                "Length", Length,
                "FlashAction", FlashAction,
                "Data", Data
            );
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            BaseAddress = oSerializer.ByteDeserializeUint("BaseAddress");
            Length = oSerializer.ByteDeserializeUint("Length");
            FlashAction = oSerializer.ByteDeserializeShortEnum<EFlashAction>("FlashAction");
            // Data takes every byte left in the response, so it must be the last field read.
            Data = oSerializer.ByteDeserializeByteArray("Data", RemainingResponseBytes(oSerializer));
        }

        /// <summary>
        /// Test maps to 20000, Do maps to 60000, and any other action adds 0.
        /// </summary>
        int GetExtraTimeout()
        {
            switch (FlashAction)
            {
                case EFlashAction.Test: return 20000;
                case EFlashAction.Do: return 60000;
                default: return 0;
            }
        }
    }
}
