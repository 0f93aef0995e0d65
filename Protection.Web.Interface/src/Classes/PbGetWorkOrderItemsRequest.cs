using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Retrieve list of WorkOrderDevices
    /// - check user permission
    /// </summary>
    public class PbGetWorkOrderItemsRequest : PbRequest
    {
        /// <summary>
        /// Order whose items are listed.
        /// </summary>
        public Guid WorkOrderId { get; set; }
    }
}
