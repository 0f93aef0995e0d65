using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Configures the Logic Inputs in a sense that we will not monitor some bits all times.
    ///</summary>
    /// How to Use:
    /// Data = 0xFFFF ==> We will monitor all bits masked by 0x8EFF
    /// Data = 0x0001 ==> We will monitor all bits masked by 0x8EFF, BUT use a defined bit just for this monitoring.
    /// NOTE:  Pass (LogicIn & 0x8EFF)... these are the legitimate bits you can monitor.
    public class ConfigureLogicInput : F6ProtocolBase
    {
        /// <summary>
        /// Written as-is with no masking; per the class notes, the caller applies the 0x8EFF mask
        /// to any logic-input bits passed here.
        /// </summary>
        public ushort Data;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ConfigureLogicInput; }
        }

        /// <summary>
        /// The request body is this single ushort; there is no response body to read back.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Data", Data);
        }
    }
}
