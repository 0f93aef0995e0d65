using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// update fields of a notification for the current logged in user
    /// </summary>
    public class PbUpdateNotificationRequest : PbRequest
    {
        /// <summary>
        /// Date completed, or null when not completed.
        /// </summary>
        public DateTime? CompletedDate;

        /// <summary>
        /// the recipient id of the notification whose fields need to be updated
        /// </summary>
        public Guid RecipientId;

        /// <summary>
        /// New status text.
        /// </summary>
        public string Status;
    }
}
