/*
 * Holds one device setting as flat text: where the device sits (company down to circuit), which
 * device it is (id, name, maker, model, firmware, function), and the setting's group, name, value
 * and comments. Every property is a string and starts null.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbDeviceSettingsInfo
    {
        public string Company { get; set; }
        public string Division { get; set; }
        public string Location { get; set; }
        public string Station { get; set; }
        public string Circuit { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; }
        public string DeviceMfr { get; set; }    
        public string DeviceModel { get; set; }
        public string FirmwareVersion { get; set; }
        public string DeviceFunction { get; set; }
        public string SettingGroup { get; set; }
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
        public string SettingComments { get; set; }

        public PbDeviceSettingsInfo()
        { }
    }
   
}
