using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Database metadata
    /// </summary>
    public class PbGetMetadataResponse : PbResponse
    {
        /// <summary>
        /// Metadata as XML text.
        /// </summary>
        public string MetadataXml { set; get; }
        /// <summary>
        /// Which admin db the metadata is from... maybe its a parent db with inherit on
        /// </summary>
        public Guid MetadataDatabaseId { set; get; }
    }
}
