using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Perform for 1-M devices, update column data
    /// </summary>
    public class PbChangeDeviceColumnRequest : PbRequest
    {
        /// <summary>
        /// Devices whose column is changed, so one request can update many devices.
        /// </summary>
        public List<PbFileInfo> PbFileInfos { get; set; }
        /// <summary>
        /// Name of the column to change.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Value written to the column on every listed device.
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// For Dynamic Pick list, may need to send list code
        /// </summary>
        public string PickListCode { get; set; }
    }
}
