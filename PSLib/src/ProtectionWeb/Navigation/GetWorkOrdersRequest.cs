// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class GetWorkOrdersRequest : SessionRequest
    {
        [DataMember]
        public bool FilterByStatus { get; set; }

        [DataMember]
        public bool IsAdminRequest { get; set; }

        [DataMember]
        public EWorkOrderStatus WorkOrderStatus { get; set; }
    }
}
