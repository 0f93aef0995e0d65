/*
 * Carries one work order's header data, such as number, status, creator, assignee and dates,
 * together with its list of items. The nullable dates and AssignedTo stay null until set, and
 * WorkOrderItems stays null until a list is assigned.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.Model;

namespace Protection.Web.Interface.Classes
{
    public class PbWorkOrderInfo
    {
        public Guid WorkOrderId { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedUserName { get; set; }
        public string WorkOrderNumber { get; set; }
        public DateTime CreatedDate { get; set; }
        public EWorkOrderStatus WorkOrderStatus { get; set; }
        public DateTime? DueDate { get; set; }
        public decimal? AssignedTo { get; set; }
        public string AssignedUserName { get; set; }
        public DateTime? CompletedDate { get; set; }
        public string ReasonCode { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// False if WorkOrderItems was never assigned, since the constructor leaves it null.
        /// </summary>
        public bool HasDevice { get { return WorkOrderItems != null && WorkOrderItems.Count > 0; } }
        public string ObjectData { get; set; }
        /// <summary>
        /// Check HasDevice or test for null before iterating, since no list is created here.
        /// </summary>
        public List<PbWorkOrderItemInfo> WorkOrderItems { get; set; }

        public PbWorkOrderInfo()
        { }
    }
}
