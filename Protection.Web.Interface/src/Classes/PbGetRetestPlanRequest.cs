using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The retest plan list to retrieve from server
    /// </summary>
    public class PbGetRetestPlanRequest : PbQueryRequest
    {
        /// <summary>
        /// StartDate and EndDate bound the range of retest dates searched.
        /// </summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
        /// <summary>
        /// Includes plans that are retested only when needed.
        /// </summary>
        public bool IsRetestAsRequired { get; set; }
    }
}
