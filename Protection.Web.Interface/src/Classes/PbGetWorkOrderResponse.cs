namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Response to client (standard)
    /// </summary>
    public class PbGetWorkOrderResponse : PbResponse
    {
        /// <summary>
        /// The work order that was read.
        /// </summary>
        public PbWorkOrderInfo WorkOrder { get; set; }
    }
}
