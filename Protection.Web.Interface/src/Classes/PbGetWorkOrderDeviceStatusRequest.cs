using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Gets all the devices assigned to a WorkOrderId, 
    /// and their download status for that workgroup
    /// </summary>
    public class PbGetWorkOrderDeviceStatusRequest : PbRequest
    {
        /// <summary>
        /// Order whose devices and their download state are read.
        /// </summary>
        public Guid WorkOrderId { get; set; }
    }
}
