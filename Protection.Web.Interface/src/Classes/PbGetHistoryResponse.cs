using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// History info from server
    /// </summary>
    public class PbGetHistoryResponse : PbQueryResponse
    {
        /// <summary>
        /// Entries on the requested page.
        /// </summary>
        public List<PbHistoryInfo> HistoryInfoList { get; set; }
    }
}
