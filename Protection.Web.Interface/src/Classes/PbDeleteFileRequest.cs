using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Deletes one file from the admin database structure.
    /// </summary>
    public class PbDeleteFileRequest : PbRequest
    {
        /// <summary>
        /// Path and File name separated by a '/'
        /// </summary>
        public string RelativePathAndFilename { get; set; }

        /// <summary>
        /// Database that holds the file.
        /// </summary>
        public Guid AdminDbId { get; set; }
    }
}
