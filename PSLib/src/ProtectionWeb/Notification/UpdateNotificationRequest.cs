// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Notification
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class UpdateNotificationRequest : SessionRequest
    {
        [DataMember]
        public DateTime? CompletedDate { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public Guid RecipientId { get; set; }
    }
}
