using System.Linq;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// The extended merging unit request: a 28-character LDNameID, reserved words, GPS sync
    /// override fields and an AppId, padded with 30 reserved bytes.
    /// </summary>
    public class MUConfigurationExtended : MUConfiguration
    {
        /// <summary>
        /// Enables the GPS sample sync override.
        /// </summary>
        public bool GpsSmpOverrideEnable;

        /// <summary>
        /// Sample sync value used when the GPS override is enabled.
        /// </summary>
        public byte GpsSmpSyncValue;

        /// <summary>
        /// Whether or not the test is being simulated by the test set.
        /// </summary>
        public bool SimulatedByTestSet;

        /// <summary>
        /// Simulated ID of the application.
        /// </summary>
        public short AppId;

        /// <summary>
        /// Reserved.
        /// </summary>
        public ushort Reserved1;

        /// <summary>
        /// Reserved.
        /// </summary>
        public ushort Reserved2;

        /// <summary>
        /// Returns the command number to execute this protocol.
        /// </summary>
        protected override EF6CommandNumber CommandNumber
        {
            get
            {
                return EF6CommandNumber.SVMUConfigurationExtended;
            }
        }

        /// <summary>
        /// This replaces the base layout entirely, and LDNameID is padded to 28 characters here
        /// instead of 4.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "StreamNumber", this.StreamNumber,
                "LDNameID", oSerializer.PadString(LDNameID, 28),
                "LDNameNum", this.LDNameNum,
                "BroadcastMAC", this.BroadcastMAC,
                "VLANPriority", this.VLANPriority,
                "VLANCFI", (byte)(this.VLANCFI ? 1 : 0),
                "VLANID", this.VLANID,
                "Quality", this.Quality,
                "Reserved1", this.Reserved1,
                "Reserved2", this.Reserved2,
                "GpsSmpOverRideEnable", (byte)(this.GpsSmpOverrideEnable ? 1 : 0),
                "GpsSmpSynValue", this.GpsSmpSyncValue,
                "SimulatedByTestSet", (byte)(this.SimulatedByTestSet ? 1 : 0),
                "AppId", AppId,
                "Reserved", new byte[30]
                );
        }

        /// <summary>
        /// This method deserializes all responses back from the test set(s).
        /// </summary>
        /// <param name="oSerializer">The serializer the response is read from.</param>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The 32 reserved bytes after the error code are read and discarded so that the reply
            // is consumed in full.
            this.Error = oSerializer.ByteDeserializeUshort("Error");
            oSerializer.ByteDeserializeByteArray("Reserved", 32);
        }
    }
}
