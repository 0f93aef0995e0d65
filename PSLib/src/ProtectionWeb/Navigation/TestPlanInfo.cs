// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class TestPlanInfo
    {
        [DataMember]
        public Guid PsxTestPlanId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DateTime? ComplianceRun_utc { get; set; }

        [DataMember]
        public EPassFail PassFail { get; set; }
    }
}
