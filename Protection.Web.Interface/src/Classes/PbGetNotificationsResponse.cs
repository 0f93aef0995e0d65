/*
 * Response returning notifications as a list of PbNotificationInfo entries.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbGetNotificationsResponse : PbResponse
    {
        public List<PbNotificationInfo> Notifications { get; set; }
    }
}
