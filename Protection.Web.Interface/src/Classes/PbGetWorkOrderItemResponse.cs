namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Response to client (standard)
    /// </summary>
    public class PbGetWorkOrderItemResponse : PbResponse
    {
        /// <summary>
        /// The work order item that was read.
        /// </summary>
        public PbWorkOrderItemInfo WorkOrderItem { get; set; }
    }
}
