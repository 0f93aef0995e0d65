// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Notification
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class AttachDocumentToNotificationRequest : SessionRequest
    {
        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public byte[] Attachment { get; set; }

        [DataMember]
        public Guid NotificationId { get; set; }
    }
}
