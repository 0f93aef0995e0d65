// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Notification
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class NotificationInfo
    {
        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string SenderName { get; set; }

        [DataMember]
        public string RecipientName { get; set; }

        [DataMember]
        public DateTime? Sent_utc { get; set; }

        [DataMember]
        public DateTime? CompleteBy_utc { get; set; }
    }
}
