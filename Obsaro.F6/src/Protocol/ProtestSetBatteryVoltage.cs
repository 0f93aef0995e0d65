/*
 * Sets the simulated battery output. The request is a 16-bit amplitude and an on flag, and the
 * reply is read as a single boolean Error.
 */
using System;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ProtestSetBatteryVoltage : F6ProtocolBase
    {
        public bool         VariableBatteryAvailable;
        public UInt16       VariableBatteryAmplitude;
        public EBatteryAmplitude BatteryAmplitude;
        public bool         BatteryOn;
        public bool         Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ProtestSetBatteryVoltage; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // When a variable battery is available, the free amplitude value is sent; otherwise
            // the enum's underlying value is sent. With VariableBatteryAvailable true and
            // VariableBatteryAmplitude 110, the value 110 is sent and BatteryAmplitude is ignored.
            UInt16 u16BatteryAmplitude = VariableBatteryAvailable ? VariableBatteryAmplitude
                                                                  : (UInt16)BatteryAmplitude;

            oSerializer.ByteSerializeAllNamed(
                new Object[]
                    {
                        "BatteryAmplitude",  u16BatteryAmplitude,
                        "BatteryOn",         BatteryOn
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeBool("Error");
        }

    }
}
