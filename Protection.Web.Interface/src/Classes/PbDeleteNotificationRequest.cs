/*
 * Request naming the notification to delete by its Guid NotificationId.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbDeleteNotificationRequest : PbRequest
    {
        public Guid NotificationId { get; set; }
    }
}
