using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Response to client (standard)
    /// </summary>
    public class PbDeleteWorkOrderItemResponse : PbResponse
    {
        /// <summary>
        /// The devices that were deleted
        /// </summary>
        public List<PbWorkOrderItemInfo> WorkOrderItems { get; set; }
    }
}
