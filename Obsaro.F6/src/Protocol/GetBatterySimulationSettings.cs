/*
 * Reads the battery simulation state: an on flag, a 32-bit voltage and a 32-bit word cast to
 * EBatteryErrorFlags, in that order. SetBatterySimulationSettings inherits both these fields and
 * this parsing.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GetBatterySimulationSettings : F6ProtocolBase
    {
        public bool BatteryOn;
        public UInt32 BatteryVoltage;
        public EBatteryErrorFlags BatteryErrorFlags;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GetBatterySimulationSettings; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            BatteryOn = oSerializer.ByteDeserializeBool("BatteryOn");
            BatteryVoltage = oSerializer.ByteDeserializeUint("BatteryVoltage");
            BatteryErrorFlags = (EBatteryErrorFlags)oSerializer.ByteDeserializeUint("BatteryErrorFlags");
        }
    }
}
