using System;
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The active device list to retrieve from server
    /// </summary>
    public class PbQueryRequest : PbRequest
    {
        /// <summary>
        /// Admin database that the queries run against.
        /// </summary>
        public Guid AdminDbId { get; set; }
        /// <summary>
        /// Filters sent to the server for this query.
        /// </summary>
        public List<PbQuery> Queries { get; set; }

        /// <summary>
        /// The start page #
        /// </summary>
        public int PageStart { get; set; }

        /// <summary>
        /// The page size #
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// When true, subfolders of the database are searched as well.
        /// </summary>
        public bool IncludeSubFolders { get; set; }
    }
}
