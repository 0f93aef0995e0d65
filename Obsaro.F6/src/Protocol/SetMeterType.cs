using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Sets up the metering subsystems.
    ///  
    /// MeterMode will determine what data the subsystem will collect.  Any data not required
    /// should be set to ignore to prevent results polling error from occurring.
    ///  
    /// Capture is used for special modes.  It will tell which meter to send capture results to
    ///  
    ///  The client MUST call MetersDisarm to halt metering.
    /// 
    /// The meter will run once the client calls tMetersArmTimedTrigger or tMetersArmSsTrigger.
    ///</summary>
    public class SetMeterType : SetMeterBase
    {
        ///<summary>
        /// Meter ID should be valid.
        ///</summary>
        public int MeterID;
        public EMeterMode MeterMode;
        public short LogicInputMask;
        /// <summary>
        /// Send order below is the wire order; the controller reads fields by position, so
        /// reordering or retyping any field shifts everything after it.
        /// </summary>
        public int Skip;	// Every Skip counter will count as 1.
        public int Capture; // Capture Meter
        public ushort LogicOutputMask;	// Not currently used
        public bool StopsTestWhenDone;
        public ushort RateMultiplier;
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "MeterID", MeterID,
                "MeterMode", MeterMode,
                "LogicInputMask", LogicInputMask,
                "Skip", Skip,
                "Capture", Capture,
                "LogicOutputMask", LogicOutputMask,
                "StopsTestWhenDone", StopsTestWhenDone,
                "RateMultiplier", RateMultiplier);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            MeterID = oSerializer.ByteDeserializeInt("MeterID");
            // MeterMode goes out as whatever the serializer emits for the enum but is read back as
            // a short, so both ends assume a two-byte enum.
            MeterMode = oSerializer.ByteDeserializeShortEnum<EMeterMode>("MeterMode");
            LogicInputMask = oSerializer.ByteDeserializeShort("LogicInputMask");
            Skip = oSerializer.ByteDeserializeInt("Skip");
            Capture = oSerializer.ByteDeserializeInt("Capture");
            LogicOutputMask = oSerializer.ByteDeserializeUshort("LogicOutputmask");
            StopsTestWhenDone = oSerializer.ByteDeserializeBool("StopsTestWhenDone");
            RateMultiplier = oSerializer.ByteDeserializeUshort("RateMultiplier");
            // Must be last, after every named field, because the padding trails the payload.
            MeteringProtocolAdjustment(oSerializer);
        }

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SetMeterType; }
        }

    }
}
