/*
 * Response returning a list of PbWorkOrderDeviceStatus entries in Devices.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbGetWorkOrderDeviceStatusResponse : PbResponse
    {
        public List<PbWorkOrderDeviceStatus> Devices { get; set; }
    }
}
