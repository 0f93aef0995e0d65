/*
 * Holds three battery commands. ProtestSetBatteryVoltage sends a single amplitude word and an on
 * flag, then reads a bool error. GetBatterySimulationSettings only parses a reply of on flag,
 * voltage and error flags. SetBatterySimulationSettings adds a request carrying the on flag and
 * voltage, and inherits that same reply parsing.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ProtestSetBatteryVoltage : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ProtestSetBatteryVoltage; }
        }

        public bool VariableBatteryAvailable;
        public ushort VariableBatteryAmplitude;
        public EBatteryAmplitude BatteryAmplitude;
        public bool BatteryOn;

        public bool Error;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // With a variable battery, the raw amplitude is sent, for example 4800. Otherwise the
            // enum's numeric code is sent in the same 16-bit slot.
            ushort iAmplitude = VariableBatteryAvailable
                                    ? VariableBatteryAmplitude
                                    : (ushort) ((int)BatteryAmplitude);

            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "BatteryAmplitude", iAmplitude,
                        "BatteryOn", BatteryOn
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeBool("Error");
        }
    }

    /// <summary>
    /// Sends no command-specific request fields, only the command number.
    /// </summary>
    public class GetBatterySimulationSettings : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GetBatterySimulationSettings; }
        }

        public bool BatteryOn;
        public uint BatteryVoltage;
        public EBatteryErrorFlags BatteryErrorFlags;

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            BatteryOn = oSerializer.ByteDeserializeBool("BatteryOn");
            BatteryVoltage = oSerializer.ByteDeserializeUint("BatteryVoltage");
            // The 32-bit flags are read as uint and cast through int to the flags enum.
            BatteryErrorFlags = (EBatteryErrorFlags)(int)oSerializer.ByteDeserializeUint("BatteryErrorFlags");
        }
    }

    /// <summary>
    /// Inherits DeserializeResponse, so the set reply fills BatteryOn, BatteryVoltage and
    /// BatteryErrorFlags. The request sends only the first two.
    /// </summary>
    public class SetBatterySimulationSettings : GetBatterySimulationSettings
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SetBatterySimulationSettings; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "BatteryOn", BatteryOn,
                        "BatteryVoltage", BatteryVoltage
                    });
        }
    }
}
