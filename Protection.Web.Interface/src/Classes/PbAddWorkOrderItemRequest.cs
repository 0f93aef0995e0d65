using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Add a device to a work order
    /// - check user permissions
    /// </summary>
    public class PbAddWorkOrderItemRequest : PbRequest
    {
        /// <summary>
        /// Comments saved on the new item.
        /// </summary>
        public string Comments;
        /// <summary>
        /// DeviceId and PsxTestPlanId together name the item within WorkOrderId.
        /// </summary>
        public decimal DeviceId;
        public Guid PsxTestPlanId;
        public Guid WorkOrderId;
        /// <summary>
        /// Status stored as a plain int.
        /// </summary>
        public int WorkOrderItemStatus;
    }
}
