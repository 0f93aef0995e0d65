using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Server  load/query ORG_METADATA_ALLFORMS table using DbId,  DB Locking strategies
    /// Returns deserialized metadata
    /// </summary>
    public class PbGetNameplateMetaDataRequest : PbRequest
    {
        /// <summary>
        /// Chooses which device type's nameplate metadata the server returns.
        /// </summary>
        public DeviceType DeviceType { get; set; }
    }
}
