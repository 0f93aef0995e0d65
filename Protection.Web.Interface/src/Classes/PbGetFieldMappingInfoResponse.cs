using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// FieldMapping info from server
    /// </summary>
    public class PbGetFieldMappingInfoResponse : PbResponse
    {
        /// <summary>
        /// Mapping rows for the requested device type.
        /// </summary>
        public List<PbFieldMappingInfo> PbFieldMappingInfo { get; set; }
    }
}
