/*
 * Request carrying a message, an optional complete-by date and the list of PbRecipient entries to
 * send it to.
 */
using System;
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbSendNotificationRequest : PbRequest
    {
        public DateTime? CompleteByDate { get; set; }

        public string Message { get; set; }
        
        public List<PbRecipient> Recipients { get; set; }
    }
}
