/*
 * Identifies one device file by database Guid, RLID and version Guid, with its DeviceType and the
 * reason a change was rejected.
 */
using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    public class PbFileInfo
    {
        public Guid DbId { get; set; }
        public decimal RLID { get; set; }
        public Guid DeviceVersionId { get; set; }
        public DeviceType DeviceType { get; set; }
        public EChangeRejectReason RejectReason { get; set; }
    }
}
