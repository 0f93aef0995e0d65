/*
 * Response returning work orders as a list of PbWorkOrderInfo, null unless assigned.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// PbWorkOrders from server
    /// </summary>
    public class PbGetWorkOrdersResponse : PbResponse
    {
        public List<PbWorkOrderInfo> WorkOrders { get; set; }
    }
}
