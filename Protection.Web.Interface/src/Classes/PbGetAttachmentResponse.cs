using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Attachment contents are fetched through BlobId.
    /// </summary>
    public class PbGetAttachmentResponse : PbResponse
    {
        /// <summary>
        /// blob id assigned to attachment
        /// </summary>
        public String BlobId;
    }
}
