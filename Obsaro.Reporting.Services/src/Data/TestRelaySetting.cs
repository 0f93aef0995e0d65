/*
 * Holds one relay setting of a test as flat properties: its ids, name, value and comment, the
 * group it belongs to and a setting type string.
 */
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services.Data
{
    class TestRelaySetting
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public int SettingId { get; set; }
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
        public string SettingComment { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public string RelaySettingType { get; set; }
    }
}
