using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Retest plan info from server
    /// </summary>
    public class PbGetRetestPlanResponse : PbQueryResponse
    {
        /// <summary>
        /// Retest plans on the requested page.
        /// </summary>
        public List<PbRetestPlanInfo> RetestPlanInfoList { get; set; }
    }
}
