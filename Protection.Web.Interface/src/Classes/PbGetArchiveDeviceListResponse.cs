/*
 * Response carrying the archive entries found as a PbArchiveDeviceInfo list.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbGetArchiveDeviceListResponse : PbResponse
    {
        public List<PbArchiveDeviceInfo> ArchiveDevicesFound { get; set; }
    }
}
