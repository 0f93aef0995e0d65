/*
 * Request holding the fields for a new work order: number, creation date, status, text fields and
 * serialized object data. DueDate, AssignedTo and CompletedDate are nullable, so each may be sent
 * empty. CreateNotification is a plain flag paired with a description string.
 */
using System;
using Obsaro.F6.Model;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Add a new work order
    /// - check client permission (must be admin)
    /// </summary>
    public class PbAddWorkOrderRequest : PbRequest
    { 
        public string WorkOrderNumber { get; set; }
        public DateTime CreatedDate { get; set; }
        public EWorkOrderStatus WorkOrderStatus { get; set; }
        public DateTime? DueDate { get; set; }
        public decimal? AssignedTo { get; set; }
        public DateTime? CompletedDate { get; set; }
        public string ReasonCode { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public bool CreateNotification { get; set; }
        public string NotificationSourceDescription { get; set; }
        public string ObjectData { get; set; }
    }
}
