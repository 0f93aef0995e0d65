// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class UpdateWorkOrderItemRequest : SessionRequest
    {
        [DataMember]
        public Guid WorkOrderItemId { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public EWorkOrderItemStatus WorkOrderItemStatus { get; set; }
    }
}
