using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Gets all the devices assigned to a WorkOrderId 
    /// </summary>
    public class PbGetWorkOrderDevicesRequest : PbRequest
    {
        /// <summary>
        /// Order whose devices are listed.
        /// </summary>
        public Guid WorkOrderId { get; set; }
    }
}
