/*
 * Request naming the notification recipient to delete by Guid RecipientId.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbDeleteNotificationRecipientRequest : PbRequest
    {
        public Guid RecipientId { get; set; }
    }
}
