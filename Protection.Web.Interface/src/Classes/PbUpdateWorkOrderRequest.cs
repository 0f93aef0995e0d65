/*
 * Request carrying a work order id with its status, dates, assignee, text fields and object data.
 * DueDate, AssignedTo and CompletedDate are nullable, so each can be sent as null. StatusCode is a
 * non-nullable enum and always holds some value.
 */
using System;
using Obsaro.F6.Model;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Update an existing work order
    /// - check permission
    /// </summary>
    public class PbUpdateWorkOrderRequest : PbRequest
    {
        public Guid WorkOrderId { get; set; }
        public EWorkOrderStatus StatusCode { get; set; }
        public DateTime? DueDate { get; set; }
        public decimal? AssignedTo { get; set; }
        public DateTime? CompletedDate { get; set; }
        public string ReasonCode { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public string ObjectData { get; set; }
    }
}
