/*
 * Sets battery simulation by sending only BatteryOn and BatteryVoltage. It inherits the getter's
 * reply parsing, so the same three fields are read back after the command, and BatteryErrorFlags
 * is never sent.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class SetBatterySimulationSettings: GetBatterySimulationSettings
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SetBatterySimulationSettings; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(new Object[]
                {
                    "BatteryOn",     BatteryOn,
                    "BatteryVoltage", BatteryVoltage,
                });
        }
    }
}
