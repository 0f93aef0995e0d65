using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Get a Work Order based on a Work Order Id
    /// - check user permission
    /// </summary>
    public class PbGetWorkOrderRequest : PbRequest
    {
        /// <summary>
        /// Order to read.
        /// </summary>
        public Guid WorkOrderId { get; set; }
    }
}
