/*
 * Response returning notifications as a list of PbNotificationInfo, null unless assigned.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// notification updated
    /// </summary>
    public class PbUpdateNotificationResponse : PbResponse
    {
        public List<PbNotificationInfo> Notifications { get; set; }
    }
}
