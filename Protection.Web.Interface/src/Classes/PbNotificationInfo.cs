/*
 * One notification with its type code, names, status, recipient, message, dates, recipient task
 * state, linked work order, a device flag and its attachments.
 */
using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Protection.Web.Interface.Classes
{
    public class PbNotificationInfo
    {
        public Guid NotificationId { get; set; }
        public int Type { get; set; }                   // 2=database, 3=message, 4=workorder, ...
        /// <summary>
        /// Names is a list, so a notification can carry several names at once; Names and
        /// Attachments are null unless assigned.
        /// </summary>
        public List<string> Names { get; set; }
        public string Status { get; set; }              // Active, Cancel, Complete
        public Guid? RecipientId { get; set; }          
        public string Message { get; set; }             // Also cancel reason
        public DateTime? NotificationDate { get; set; }
        public DateTime? CompletedDate { get; set; }
        public DateTime? CompleteByDate { get; set; }
        /// <summary>
        /// These nullable recipient fields carry no value until they are assigned.
        /// </summary>
        public bool? RecipientTaskStatusIsActive { get; set; }
        public DateTime? RecipientMaxCompletedDate { get; set; }
        public Guid? WorkOrderId { get; set; }
        public string WorkOrderNumber { get; set; }
        public bool HasDevice { get; set; }
        public List<PbAttachmentInfo> Attachments { get; set; }
    }
}
