// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class DeviceWorkOrderStatus
    {
        [DataMember]
        public NameplateDetailInfo[] NameplateDetails { get; set; }

        [DataMember]
        public int PlanCount { get; set; }

        [DataMember]
        public string DownloadStatus { get; set; }

        [DataMember]
        public DateTime? DownloadDate { get; set; }

        [DataMember]
        public DateTime? LastModified_utc { get; set; }
    }
}
