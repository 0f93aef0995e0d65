using System;

namespace Protection.Web.Interface.Classes
{
    public class PbDownloadFileRequest : PbRequest
    {
        /// <summary>
        /// Filename, maybe with spaces (Doesn't work)
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// The location of this file in the admin database structure.  This is not the local file system.
        /// e.g. RootDb\Tests\Physical\TestPlans
        /// </summary>
        public string RelativePath { get; set; }

        /// <summary>
        /// The database id
        /// </summary>
        public Guid AdminDbId { get; set; }
    }
}
