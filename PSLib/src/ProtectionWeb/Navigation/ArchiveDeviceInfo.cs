// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class ArchiveDeviceInfo
    {
        [DataMember]
        public Guid DeviceVersionId { get; set; }

        [DataMember]
        public Guid DatabaseId { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public DateTime? Archived_utc { get; set; }

        [DataMember]
        public string ArchivedBy { get; set; }
    }
}
