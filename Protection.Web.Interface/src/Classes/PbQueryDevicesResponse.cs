using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Devices from server
    /// </summary>
    public class PbQueryDevicesResponse : PbQueryResponse
    {
        /// <summary>
        /// Devices on the requested page.
        /// </summary>
        public List<PbDeviceInfo> DeviceInfos;
    }
}
