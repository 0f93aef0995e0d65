using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Response to client (standard)
    /// </summary>
    public class PbUpdateWorkOrderItemResponse : PbResponse
    {
        /// <summary>
        /// The updated items
        /// </summary>
        public List<PbWorkOrderItemInfo> WorkOrderItems { get; set; }
    }
}
