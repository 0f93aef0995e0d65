using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// The reason Record press is an input is because F6 firmware monitors the press
    /// and will run the controller accordingly.
    /// This should be called no faster than 10 Hz.
    ///</summary>
    public class ProtestManualRampControl : F6ProtocolBase
    {
        public bool RecordPress;
        public bool UpButton;
        public EManualRampType ManualRampType;
        public int Value;  // Ramp Value in Amps/Volts.

        /// <summary>
        /// Only the two button states are sent; ManualRampType and Value are filled solely from the
        /// response.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "RecordPress", RecordPress,
                "UpButton", UpButton);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            ManualRampType = oSerializer.ByteDeserializeShortEnum<EManualRampType>("ManualRampType");
            Value = oSerializer.ByteDeserializeInt("Value");
        }

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ProtestManualRampControl; }
        }

    }

    /// <summary>
    /// Aborts a manual ramp in progress
    /// </summary>
    public class ProtestAbort : F6ProtocolBase
    {
        # region Member Variable

        public bool TurnOffBattery;
        # endregion

        # region Serializations

        /// <summary>
        /// The request holds just this flag; no response body is read.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
             oSerializer.ByteSerializeAllNamed(
                 "TurnOffBattery", TurnOffBattery);
        }
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ProtestAbort; }
        }

        #endregion

    }
}
