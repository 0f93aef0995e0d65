/*
 * Request naming the attachment to fetch by its Guid AttachmentId.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbGetAttachmentRequest : PbRequest
    {
        public Guid AttachmentId { get; set; }
    }
}
