/*
 * Request giving a blob id and a file name to attach to a notification, identified by its Guid.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbAddNotificationAttachmentRequest:PbRequest
    {
        public string BlobId { get; set; }

        public string Filename { get; set; }

        public Guid NotificationId { get; set; }
    }
}
