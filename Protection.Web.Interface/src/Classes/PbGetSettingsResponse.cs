using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Device settings info from server
    /// </summary>
    public class PbGetSettingsResponse : PbQueryResponse
    {
        /// <summary>
        /// Settings entries on the requested page.
        /// </summary>
        public List<PbDeviceSettingsInfo> DeviceSettingsInfoList { get; set; }
    }
}
