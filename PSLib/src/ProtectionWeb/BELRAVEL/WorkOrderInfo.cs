// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class WorkOrderInfo
    {
        [DataMember]
        public string SAPId { get; set; }

        [DataMember]
        public string AssetType { get; set; }

        [DataMember]
        public string EquipmentDescription { get; set; }

        [DataMember]
        public string WorkOrderNumber { get; set; }

        [DataMember]
        public string MainWorkCenter { get; set; }

        [DataMember]
        public string Substation { get; set; }

        [DataMember]
        public DateTime CreatedDate { get; set; }

        [DataMember]
        public string InspectedBy { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string TestResult { get; set; }

        [DataMember]
        public DateTime? DateFinished { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public Guid? PWEBDbId { get; set; }
    }
}
