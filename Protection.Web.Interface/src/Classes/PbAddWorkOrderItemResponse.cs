using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Response for add workOrderDevice request
    /// </summary>
    public class PbAddWorkOrderItemResponse : PbResponse
    {
        /// <summary>
        /// Id of the item created.
        /// </summary>
        public Guid WorkOrderItemId;
    }
}
