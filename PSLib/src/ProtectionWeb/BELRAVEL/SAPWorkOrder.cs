// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class SAPWorkOrder
    {
        [DataMember]
        public string WorkOrderNumber { get; set; }

        [DataMember]
        public string WorkOrderStatus { get; set; }

        [DataMember]
        public string WorkOrderDescription { get; set; }

        [DataMember]
        public string WorkOrderFinishDate { get; set; }

        [DataMember]
        public string AssetID { get; set; }
    }
}
