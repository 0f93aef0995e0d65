using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Retrieve a Work Order Device
    /// - check user permission
    /// </summary>
    public class PbGetWorkOrderItemRequest : PbRequest
    {
        /// <summary>
        /// Item to read.
        /// </summary>
        public Guid WorkOrderItemId { get; set; }
    }
}
