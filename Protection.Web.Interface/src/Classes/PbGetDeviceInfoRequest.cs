/*
 * Request selecting devices to describe by database Guid, RLID, DeviceType, tier, asset and node
 * path, with flags for including test plan info and sub databases. Every field but NodePath is a
 * value type, so an unset one reads as its default, such as Guid.Empty, 0 or false.
 */
using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The device info list to retrieve from server
    /// </summary>
    public class PbGetDeviceInfoRequest : PbRequest
    {
        public Guid DbId { get; set; }
        public long RLID { get; set; }
        public bool IncludeTestPlanInfo { get; set; }
        public bool IncludeSubDatabases { get; set; }
        public DeviceType DeviceType { get; set; }
        public int TierId { get; set; }
        public int AssetId { get; set; }
        public string NodePath { get; set; }
    }
}
