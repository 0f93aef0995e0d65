/*
 * Describes a protection relay asset. It adds relay-specific text fields to the common base
 * fields: position, phase, automation, communication, rack and firmware details. OD43ID is
 * read-only in the UI, while the rest are editable.
 */
using System.ComponentModel;

namespace Obsaro.F6.Model.BELRAVEL
{
    public class RelayAssetDescriptor : BelravelAssetDescriptorBase
    {
        /// <summary>
        /// The OD43 number is locked in the UI, but its revision number below stays editable.
        /// </summary>
        [DisplayName("OD43 Number")]
        [ReadOnly(true)]
        public string OD43ID { get; set; }

        [DisplayName("OD43 Revision Number")]
        public string OD43RevisionNo { get; set; }

        [DisplayName("Position")]
        public string Position { get; set; }

        [DisplayName("Relay Phase")]
        public string RelayPhase { get; set; }

        [DisplayName("Automation Type")]
        public string AutomationType { get; set; }

        [DisplayName("Relay Communication")]
        public string RelayCommunication { get; set; }

        [DisplayName("RAS ID")]
        public string RASID { get; set; }

        /// <summary>
        /// The address is stored as a plain string, and no format is checked here.
        /// </summary>
        [DisplayName("IP Address")]
        public string IPAddress { get; set; }

        [DisplayName("Relay Rack Number")]
        public string RelayRackNumber { get; set; }

        [DisplayName("Relay Firmware")]
        public string RelayFirmware { get; set; }
    }
}
