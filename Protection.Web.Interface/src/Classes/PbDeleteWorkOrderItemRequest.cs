using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Delete a device from its work order
    /// - check user permission
    /// </summary>
    public class PbDeleteWorkOrderItemRequest : PbRequest
    {
        /// <summary>
        /// DeviceId, PsxTestPlanId and WorkOrderId together pick the item to delete.
        /// </summary>
        public decimal DeviceId;
        public Guid PsxTestPlanId;
        public Guid WorkOrderId;
    }
}
