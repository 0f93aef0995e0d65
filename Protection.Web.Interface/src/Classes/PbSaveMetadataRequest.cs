using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Server serialize object and save to ORG_METADATA_EXT for an Admin database.
    /// </summary>
    public class PbSaveMetadataRequest : PbRequest
    {        
        /// <summary>
        /// Metadata XML to save.
        /// </summary>
        public string MetadataXml { set; get; }
        /// <summary>
        /// Device type the metadata belongs to.
        /// </summary>
        public DeviceType DeviceType { get; set; }
    }
}
