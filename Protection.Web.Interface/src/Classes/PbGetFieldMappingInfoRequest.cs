using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Get PsLegacy, ExportColumnNames and testCode_Baseline Lookups from PbPsLegacy table for given dbType
    /// Note: Use NameplateMetaData for new customers. PbPsLegacy is limited to old GIS Customers.
    /// </summary>
    public class PbGetFieldMappingInfoRequest : PbRequest
    {
        /// <summary>
        /// Device type whose mappings are returned.
        /// </summary>
        public DeviceType EDeviceType { get; set; }
    }
}
