/*
 * Response carrying two lists, notification database entries and notification users; both are null
 * unless assigned.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Addresses
    /// </summary>
    public class PbGetAddressBookUsersResponse : PbResponse
    {
        public List<PbNotificationDbInfo> NotificationDbs { get; set; }

        public List<PbNotificationUser> Users { get; set; }
    }
}
