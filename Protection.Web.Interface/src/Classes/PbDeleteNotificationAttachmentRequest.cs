/*
 * Request naming the attachment to delete by its Guid AttachmentId.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbDeleteNotificationAttachmentRequest : PbRequest
    {
        public Guid AttachmentId { get; set; }
    }
}
