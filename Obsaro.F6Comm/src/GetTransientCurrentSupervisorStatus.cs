/*
 * Queries and updates the transient current supervisor. The get class sends only a zeroed 32-byte
 * block and parses an error code, then cool-down trigger, state and seconds for the 6150 and 6300
 * ratings. The set subclass replaces only the request, so its reply is parsed by the same
 * inherited reader.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// The request carries only 32 reserved bytes. The response holds state for two ratings plus 4
    /// trailing reserved bytes.
    /// </summary>
    public class GetTransientCurrentSupervisorStatus : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GetTransientCurrentSupervisorStatus; }
        }

        /// <summary>
        /// The fields come in two groups of three, one group per rating, declared in the same order
        /// as the reads.
        /// </summary>
        public EEnhancedRatingError Error;
        public ushort SecondsToTriggerCoolDown6150;
        public EEnhancedRatingState State6150;
        public short Seconds6150;
        public ushort SecondsToTriggerCoolDown6300;
        public EEnhancedRatingState State6300;
        public short Seconds6300;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "Reserved", new byte[32]
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<EEnhancedRatingError>("Error");
            // Each rating is read as trigger seconds, state, then seconds, and the 6300 group
            // follows the 6150 group directly. Reordering a read would swap values without any
            // error.
            SecondsToTriggerCoolDown6150 = oSerializer.ByteDeserializeUshort("SecondsToTriggerCoolDown6150");
            State6150 = oSerializer.ByteDeserializeShortEnum<EEnhancedRatingState>("State6150");
            Seconds6150 = oSerializer.ByteDeserializeShort("Seconds6150");
            SecondsToTriggerCoolDown6300 = oSerializer.ByteDeserializeUshort("SecondsToTriggerCoolDown6300");
            State6300 = oSerializer.ByteDeserializeShortEnum<EEnhancedRatingState>("State6300");
            Seconds6300 = oSerializer.ByteDeserializeShort("Seconds6300");
            // Trailing reserved word, read so the whole response is consumed.
            oSerializer.ByteDeserializeUint("Reserved");
        }
    }

    /// <summary>
    /// Sends one threshold and parses the reply into the same status fields.
    /// </summary>
    public class SetTransientCurrentSupervisorThresholds : GetTransientCurrentSupervisorStatus
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SetTransientCurrentSupervisorThresholds; }
        }

        /// <summary>
        /// Only SecondsToTriggerCoolDown6150 is sent, as the single threshold, and the 6300 trigger
        /// is not part of the request. After the reply is parsed, both trigger fields hold the
        /// returned values.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "SecondsToTriggerCoolDown", SecondsToTriggerCoolDown6150,
                        "Reserved", new byte[32] 
                    });
        }
    }
}
