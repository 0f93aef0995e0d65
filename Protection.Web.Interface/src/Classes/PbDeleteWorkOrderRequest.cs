using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Delete an existing work order.
    /// - check user permission
    /// </summary>
    public class PbDeleteWorkOrderRequest : PbRequest
    {
        /// <summary>
        /// Order to delete.
        /// </summary>
        public Guid WorkOrderId { get; set; }
    }
}
