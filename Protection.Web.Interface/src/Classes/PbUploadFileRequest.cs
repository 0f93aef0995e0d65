using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Uploads one file into the admin database structure.
    /// </summary>
    public class PbUploadFileRequest : PbRequest
    {
        /// <summary>
        /// Name of the file within RelativePath.
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// The location of this file in the admin database structure.  This is not the local file system.
        /// e.g. RootDb\Tests\Physical\TestPlans
        /// </summary>
        public string RelativePath { get; set; }
        /// <summary>
        /// Database that receives the file.
        /// </summary>
        public Guid AdminDbId { get; set; }
        /// <summary>
        /// Whole file contents, sent inside the request body.
        /// </summary>
        public byte[] File { get; set; }
    }
}
