/*
 * Extends the merging-unit configuration with fields for GPS sample-sync override, simulation and
 * APPID. SerializeRequest writes the whole request itself instead of calling the base. The
 * inherited fields are laid out again with a 28-character logical-device name, followed by the new
 * fields and 30 zero bytes. The reply is a 16-bit error code and 32 skipped bytes.
 */
using System;

namespace Obsaro.F6.Protocol
{
    public class MUConfigurationExtended : MUConfiguration
    {
		public UInt16 Reserved1;
		public UInt16 Reserved2;
		public bool GpsSmpOverrideEnable;
		public byte GpsSmpSyncValue;
		public bool SimulatedByTestSet;
		public Int16 AppId;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SVMUConfigurationExtended; }
        }

        protected override void SerializeRequest(Util.ByteSerializer oSerializer)
        {
            // Because the base method is not called, any field added to MUConfiguration must also
            // be added here to reach the extended request.
            oSerializer.ByteSerializeAllNamed(new Object[]
													{"StreamNumber" ,           StreamNumber,
                                                    "LDNameID",                 oSerializer.PadString(LDNameID, 28),
													"LDNameNum",                LDNameNum,
													"BroadcastMAC",		        BroadcastMAC,
													"VLANPriority",             VLANPriority,
													"VLANCFI",                  (byte)(VLANCFI ? 1 : 0),
													"VLANID",                   VLANID,
													"Quality",                  Quality,
													"Reserved1",                Reserved1,										
                                                    "Reserved2",                Reserved2,
													"GpsSmpOverRideEnable",     (byte)(GpsSmpOverrideEnable ? 1 : 0),
													"GpsSmpSynValue",           GpsSmpSyncValue,
													"SimulatedByTestSet",       (byte)(SimulatedByTestSet ? 1 : 0),
													"AppId",                    AppId,
                                                    "Reserved",                 new byte[30]
                                                });
        }

        protected override void DeserializeResponse(Util.ByteSerializer oSerializer)
		{
            // Error is the inherited field, so callers read the result in the same place as for
            // MUConfiguration.
            Error = oSerializer.ByteDeserializeUshort("Error");
			oSerializer.ByteDeserializeByteArray("Reserved", 32);
		}
	}
}
