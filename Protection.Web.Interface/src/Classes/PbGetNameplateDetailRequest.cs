using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Server query database, deserialize returned data to device objects
    /// </summary>
    public class PbGetNameplateDetailRequest : PbRequest
    {
        /// <summary>
        /// Database to read the nameplates from.
        /// </summary>
        public Guid DbId { get; set; }
        /// <summary>
        /// Device id, a long here where other requests use a decimal.
        /// </summary>
        public long RLID { get; set; }
        /// <summary>
        /// Also reads the child databases of DbId.
        /// </summary>
        public bool IncludeSubDatabases { get; set; }
        /// <summary>
        /// Kind of device to read.
        /// </summary>
        public DeviceType DeviceType { get; set; }
        /// <summary>
        /// TierId, AssetId and NodePath narrow the search to one node of the asset tree.
        /// </summary>
        public int TierId { get; set; }
        public int AssetId { get; set; }
        public string NodePath { get; set; }
    }
}
