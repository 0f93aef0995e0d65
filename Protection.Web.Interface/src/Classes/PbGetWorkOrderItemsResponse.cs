/*
 * Response returning work order items as a list of PbWorkOrderItemInfo, null unless assigned.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// WorkOrderDevices from server
    /// </summary>
    public class PbGetWorkOrderItemsResponse : PbResponse
    {
        public List<PbWorkOrderItemInfo> WorkOrderItems { get; set; }
    }
}
