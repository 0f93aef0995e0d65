/*
 * Response returning a notification Guid in its NotificationdId property.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbSendNotificationResponse : PbResponse
    {
        public Guid NotificationdId { get; set; }
    }
}
