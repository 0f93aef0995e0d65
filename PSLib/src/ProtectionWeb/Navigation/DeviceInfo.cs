// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class DeviceInfo
    {
        [DataMember]
        public string DeviceType { get; set; }

        [DataMember]
        public Guid DeviceId { get; set; }

        [DataMember]
        public Guid DatabaseId { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public DateTime? Created_utc { get; set; }

        [DataMember]
        public DateTime? LastModified_utc { get; set; }

        [DataMember]
        public DateTime? LastUploaded_utc { get; set; }

        [DataMember]
        public DateTime? LastAnyRun_utc { get; set; }

        [DataMember]
        public DateTime? LastCompliantRun_utc { get; set; }

        [DataMember]
        public DateTime? NextTestDue_utc { get; set; }

        [DataMember]
        public int NumberOfFormulaErrors { get; set; }

        [DataMember]
        public int PlanCount { get; set; }

        [DataMember]
        public NameplateDetailInfo[] NameplateDetails { get; set; }

        [DataMember]
        public TestPlanInfo[] TestPlans { get; set; }
    }
}
