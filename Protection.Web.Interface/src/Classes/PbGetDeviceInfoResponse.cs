using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Database info from server
    /// </summary>
    public class PbGetDeviceInfoResponse : PbResponse
    {
        /// <summary>
        /// Device info list for the request.
        /// </summary>
        public List<PbDeviceInfo> DeviceInfos { get; set; }
    }
}
