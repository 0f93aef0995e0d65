/*
 * Response returning PbDeviceInfo entries in a public list field.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbGetWorkOrderDevicesResponse : PbResponse
    {
        public List<PbDeviceInfo> DeviceInfos;
    }
}
