using Obsaro.F6.Model;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Get the Work Orders, depending on admin user permission (if admin can see all or not).
    /// </summary>
    public class PbGetWorkOrdersRequest : PbRequest
    {
        /// <summary>
        /// True = Manager app (get all WOs)
        /// False = Vts app (get only assigned WOs)
        /// </summary>
        public bool IsAdminRequest { get; set; }
        /// <summary>
        /// When false, WorkOrderStatus is ignored.
        /// </summary>
        public bool FilterByStatus { get; set; }
        /// <summary>
        /// Status the orders must have when FilterByStatus is true.
        /// </summary>
        public EWorkOrderStatus WorkOrderStatus { get; set; }
    }
}
