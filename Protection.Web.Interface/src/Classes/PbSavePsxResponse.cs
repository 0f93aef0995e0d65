using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Result of a Psx save.
    /// </summary>
    public class PbSavePsxResponse : PbResponse
    {
        /// <summary>
        /// Blob of the saved Psx, returned when the file changed on the server.
        /// </summary>
        public string BlobId { get; set; }
        /// <summary>
        /// Upload details for the saved device.
        /// </summary>
        public PbUploadInfo UploadInfo { get; set; }

        /// <summary>
        /// Used in VTS
        /// If the response is from trying to upload a plan via a location instead of a device.
        /// </summary>
        public int NewResultsCount { get; set; }

        /// <summary>
        /// Database the device ended up in.
        /// </summary>
        public Guid TargetDatabaseId { get; set; }
    }
}
