using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Update a work order Device
    /// - need to check permission (admin/user)
    /// </summary>
    public class PbUpdateWorkOrderItemRequest : PbRequest
    {
        /// <summary>
        /// Item to change.
        /// </summary>
        public Guid WorkOrderItemId { get; set; }

        /// <summary>
        /// Comments and the status, stored as a plain int.
        /// </summary>
        public string Comments { get; set; }
        public int WorkOrderItemStatus { get; set; }
    }
}
