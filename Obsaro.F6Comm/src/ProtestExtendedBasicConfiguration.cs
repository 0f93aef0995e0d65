using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Sometimes the detailed configuration needs to indicate which sources exist in a slave device
    /// but it is desirable to leave the naming of the sources as they currently are. This protocol
    /// was created as a supplement to the obsolete ProtestBasicConfiguration protocol to address
    /// the aforementioned lack of detail when configuring the instrument and also to permit selecting
    /// which of the very many sources should be controlled by the instrument enabling applications
    /// to use an instrument actually capable of running second level ratings tests and also optionally
    /// driving other Protest units on the Obsaro M4000 T/P Bus.This protocol does not change the values
    /// in the instruments' nvram but instead applies and takes effect immediately. Use ModifyNVRAMStats
    /// to save values from this protocol into the instrument nvram.
    /// </summary>
    public class ProtestExtendedBasicConfiguration : ProtestBasicConfiguration
    {
        /// <summary>
        /// This mask is written after the whole base request, so it is always the last field of the
        /// request.
        /// </summary>
        public uint SlaveSourceMask;

        protected override EF6CommandNumber CommandNumber
        {
            get
            {
                return EF6CommandNumber.ProtestExtendedBasicConfiguration;
            }
        }

        /// <summary>
        /// The base fields must go first, then the mask is appended.
        /// </summary>
        override protected void SerializeRequest(ByteSerializer oSerializer)
        {
            base.SerializeRequest(oSerializer);
            oSerializer.ByteSerializeAllNamed(
                "SlaveSourceMask",SlaveSourceMask
                );
        }

        /// <summary>
        /// This constructor uses the base default of 12 source names.
        /// </summary>
        public ProtestExtendedBasicConfiguration()
        {
        }

        public ProtestExtendedBasicConfiguration(int icSources)
            : base(icSources)
        {
        }
    }
}
