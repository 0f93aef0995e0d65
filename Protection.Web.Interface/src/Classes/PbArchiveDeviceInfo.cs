/*
 * Carries a device version id with nullable UTC modified, uploaded and last-run timestamps and the
 * creator's name.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbArchiveDeviceInfo
    {
        public Guid DeviceVersionId { get; set; }
        public DateTime? LastModified_utc { get; set; }
        public DateTime? LastUploaded_utc { get; set; }
        public DateTime? LastAnyRun_utc { get; set; }
        public string CreatedBy { get; set; }
    }
}
