/*
 * Response returning the devices found as a list of Obsaro.Metadata Device objects.
 */
using System.Collections.Generic;
using Obsaro.Metadata;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Devices from server
    /// </summary>
    public class PbGetNameplateDetailResponse : PbResponse
    {
        public List<Device> Devices { get; set; }
    }
}
