/*
 * One setting value of a device version, kept as a string or a nullable number, with its group
 * number and comment.
 */
using System;

namespace Protection.Web.Interface.Model
{
    public class DeviceSetting
    {
        public Guid DeviceSettingId { get; set; }
        public Guid DeviceVersionId { get; set; }
        /// <summary>
        /// GroupNumber separates settings that share the same Name.
        /// </summary>
        public int GroupNumber { get; set; }
        public string Name { get; set; }  // the nameplate 'Name' of this field
        public string StringValue { get; set; }
        public decimal? NumericValue { get; set; }
        public string Comment { get; set; }
    }
}
