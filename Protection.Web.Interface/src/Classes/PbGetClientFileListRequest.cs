using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Get all of the file names in the folder
    /// </summary>
    public class PbGetClientFileListRequest : PbRequest
    {
        /// <summary>
        /// Database whose files are listed.
        /// </summary>
        public Guid AdminDbId { get; set; }
        /// <summary>
        /// Pattern that file names must match.
        /// </summary>
        public string FilePattern { get; set; }

        /// <summary>
        /// The location of this file in the admin database structure.  This is not the local file system.
        /// e.g. RootDb\Tests\Physical\TestPlans
        /// </summary>
        public string RelativePath { get; set; }
        /// <summary>
        /// Also lists files in subfolders of RelativePath.
        /// </summary>
        public bool IncludeSubFolders { get; set; }
    }
}
