using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Database info from server
    /// </summary>
    public class PbGetDatabasesResponse : PbResponse
    {
        /// <summary>
        /// Databases returned for the request.
        /// </summary>
        public List<PbDatabaseInfo> Databases { get; set; }
    }
}
